using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Net;
namespace TelnoNia
{

    public class TelnoNiaHTTP:TelnoNia
    {
        public Uri host;
        public string directory;
        protected override  void Init()
        {
            // Default HTTP host uri
            host = new Uri("http://www.vendor-downloads.example");
            // Default HTTP directory
            directory = string.Empty;
           base.Init();
        }
        public TelnoNiaHTTP () : base()
        {
        }

        public TelnoNiaHTTP(string applicationName) : base (applicationName)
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
            sha.TransformFinalBlock(bytes, 0, bytes.Length);
            return sha.Hash;
        }
         public override bool LoadConfiguration(string configurationFile)
        {
            try
            {
                if (!File.Exists(configurationFile))
                   return false;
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
                try
                {
                    if (!Directory.Exists(ConfigurationPath))
                       Directory.CreateDirectory(ConfigurationPath);
                }
                catch (Exception)
                {
                }
                using (XmlWriter xml = XmlWriter.Create(Path.Combine(ConfigurationPath, GetType().Name+".xml"), settings))
                {
                    xml.WriteStartDocument();
                    xml.WriteStartElement (GetType().Name);
                    xml.WriteElementString ("host", host.ToString());
                    xml.WriteElementString("directory", directory);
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
        public override bool Download(string remoteFileName, string localFileName)
        {
            return Download(remoteFileName,localFileName,null);
        }
        public bool Download(string remoteFileName, string localFileName, DownloadProgressChangedEventHandler progressHandler)
        {
            //download the file
            WebClient webClient = new WebClient();
            if (progressHandler != null)
                webClient.DownloadProgressChanged+=progressHandler;
            string remoteFile = directory+"/"+remoteFileName;
            Uri uri = new Uri (this.host,new Uri (remoteFile,UriKind.Relative));
            try
            {
                webClient.DownloadFile(uri, localFileName);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                webClient.Dispose();
            }
            return true;
        }
    }

    public class TelnoNiaCalibration:TelnoNiaHTTP
    {
        public TelnoNiaCalibration () : base()
        {
            if (directory.Equals(string.Empty))
              directory="calibrations";
        }
        public TelnoNiaCalibration(string applicationName) : base (applicationName)
        {
            if (directory.Equals(string.Empty))
              directory="calibrations";
        }
        public string get(string serial)
        {
            // downloads the selected file from the web
            string localTemporaryFile = Path.GetTempFileName();
            try
            {
                // download file
                if (!Download(serial+".zip",localTemporaryFile))
                {
                   File.Delete(localTemporaryFile);
                   return string.Empty;
                }
                byte[] fileData = File.ReadAllBytes (localTemporaryFile);
                UInt32 serialNumberFromFile = BitConverter.ToUInt32(fileData,0);
                if (serialNumberFromFile.ToString()!= serial)
                {
                   File.Delete(localTemporaryFile);
                   return string.Empty;
                }
            }
            catch (Exception)
            {
                File.Delete(localTemporaryFile);
                localTemporaryFile = string.Empty;
            }
            return localTemporaryFile;
        }
    }
}
