using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Net;
using System.Security.Cryptography;
namespace TelnoNia
    {
        public class TelnoNiaFTP:TelnoNia
        {
            public Uri host;
            public string directory;
            public string login;
            public string password;

            protected override  void Init()
            {
                // Default FTP host uri
                host = new Uri("ftp://ftp.vendor-downloads.example");
                // Default FTP directory
                directory = "calibrations";
                // Default FTP login
                login     = "";
                // Default FTP password
                password  = "";
                base.Init();
            }
            public TelnoNiaFTP () : base()
            {
            }

            public TelnoNiaFTP(string applicationName) : base (applicationName)
            {
            }
            public override byte[] ConfigurationHash()
            {                
                SHA1 sha = System.Security.Cryptography.SHA1.Create();
                sha.Initialize();
                byte[] bytes = base.ConfigurationHash();
                sha.TransformBlock(bytes , 0, bytes.Length, bytes, 0);
                bytes = Encoding.UTF8.GetBytes(host.ToString());
                sha.TransformBlock(bytes , 0, bytes.Length, bytes, 0);
                bytes = Encoding.UTF8.GetBytes(directory);
                sha.TransformBlock(bytes , 0, bytes.Length, bytes, 0);
                bytes = Encoding.UTF8.GetBytes(login);
                sha.TransformBlock(bytes , 0, bytes.Length, bytes, 0);
                bytes = Encoding.UTF8.GetBytes(password);
                sha.TransformFinalBlock(bytes , 0, bytes.Length);
                return sha.Hash;
            }
            public override bool LoadConfiguration(string configurationFile)
            {
                try
                {
                    using (XmlTextReader xml = new XmlTextReader (configurationFile))
                    {
                        xml.XmlResolver = null;
                        while (xml.Read())
                        {
                            switch (xml.Name)
                            {
                                case "host":
                                    if (xml.NodeType == XmlNodeType.Element)
                                        host = new Uri (xml.ReadElementContentAsString());
                                    break;
                                case "directory":
                                    if (xml.NodeType == XmlNodeType.Element)
                                        directory = xml.ReadElementContentAsString();
                                    break;
                                case "login":
                                    if (xml.NodeType == XmlNodeType.Element)
                                        login = xml.ReadElementContentAsString();
                                    break;
                                case "password":
                                    if (xml.NodeType ==XmlNodeType.Element)
                                    {
                                        byte [] password_bytes = new byte[1024];
                                        int password_bytes_count = xml.ReadElementContentAsBase64(password_bytes,0,password_bytes.Length);
                                        byte[] result=new byte[password_bytes_count];
                                        for (int i=0;i<password_bytes_count;i++)
                                            result[i]=(byte)(result[i]^password_bytes[i]);
                                        password = Encoding.UTF8.GetString(result);
                                     }
                                     break;
                            }
                        }
                    }
                   
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            public override bool LoadConfiguration()
            {
                return (LoadConfiguration(Path.Combine(ConfigurationPath,GetType().Name+".xml")));
            }
            public override bool SaveConfiguration()
            {
                try
                {
                    XmlWriterSettings settings = new XmlWriterSettings ();
                    settings.Indent = true;
                    settings.IndentChars = "    ";
                    using (XmlWriter xml = XmlWriter.Create(Path.Combine(ConfigurationPath, GetType().Name+".xml"), settings))
                    {
                        xml.WriteStartDocument();
                        xml.WriteStartElement (GetType().Name);
                        xml.WriteElementString ("host", host.ToString());
                        xml.WriteElementString("directory", directory);
                        xml.WriteElementString("login", login);
                        xml.WriteStartElement ("password");
                        byte[] password_bytes = Encoding.UTF8.GetBytes (password);
                        byte[] result = new byte[password_bytes.Length];
                        for (int i=0;i<password_bytes.Length;i++)
                            result [i]= (byte)(result [i] ^ password_bytes [i]);
                        xml.WriteBase64(result,0,result.Length);
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                        xml.WriteEndDocument();
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            public override Uri Upload(string localFileName,string remoteFileName)
            {
                Uri uri = null;
                try
                {
                    StringBuilder sb = new StringBuilder(directory);
                    if (!sb.ToString().EndsWith("/"))
                       sb.Append("/");
                    sb.Append (remoteFileName);
                    uri = new Uri (host,new Uri (sb.ToString(),UriKind.Relative));
                    FtpWebRequest ftpRequest;
                    FtpWebResponse ftpResponse;
                    try
                    {
                        ftpRequest = (FtpWebRequest)FtpWebRequest.Create(uri);
                        // Hides the Proxy Settings
                        ftpRequest.Proxy = null;
                        ftpRequest.Method  = WebRequestMethods.Ftp.DeleteFile;
                        ftpRequest.Credentials = new NetworkCredential (login,password);
                        ftpRequest.KeepAlive = true;
                        ftpRequest.UseBinary = true;
                        ftpRequest.UsePassive = true;
                        ftpRequest.Timeout = 20000;
                        ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                        ftpResponse.Close();
                    }
                    catch (Exception)
                    {
                        // exception should be raised if the file do not exists, to remove
                    }
                    ftpRequest = (FtpWebRequest)FtpWebRequest.Create(uri);
                    // Hides the Proxy Settings
                    ftpRequest.Proxy = null;
                    ftpRequest.Method  = WebRequestMethods.Ftp.UploadFile;
                    ftpRequest.Credentials = new NetworkCredential (login,password);
                    ftpRequest.KeepAlive = true;
                    ftpRequest.UseBinary = true;
                    ftpRequest.UsePassive = true;
                    ftpRequest.Timeout = 20000;

                    // Write the file in the UTF8 Text Format
                    byte[] content_bytes;
                    using (StreamReader streamReader = new StreamReader (localFileName))
                        content_bytes = Encoding.UTF8.GetBytes (streamReader.ReadToEnd());
                    ftpRequest.ContentLength = content_bytes.Length;
                    using (Stream stream = ftpRequest.GetRequestStream())
                        stream.Write(content_bytes,0,content_bytes.Length);
                    ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                    ftpResponse.Close();
                }
                catch (Exception)
                {
                    return null;
                }
                return uri;
            }
        }
    }
