using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Net;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics;
namespace TelnoNia
{
    public class TelnoNiaUpdate:TelnoNiaHTTP
    {
        public class VersionInfo
        {
            public string Name;
            public VersionNumber Version;
            public VersionNumber MinimumVersionRequired;
            public string Notes;
            public string UpdateApplication;
            public UInt32 Size;
            public List<string> Sources;
            public VersionInfo()
            {
                Name="";
                Version=new VersionNumber();
                MinimumVersionRequired = new VersionNumber();
                Notes = "";
                Size = 0;
                UpdateApplication = "Setup.exe";
                Sources = new List<string>();
            }
            public bool Save (string FileName)
            {
                try
                {
                    XmlSerializer serializer
                        = new XmlSerializer(typeof(VersionInfo));
                    using (TextWriter textWriter = new StreamWriter(FileName))
                        serializer.Serialize(textWriter, this);
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            public static VersionInfo Load(string document)
            {
                XmlReader reader = XmlReader.Create(new StringReader(document));
                XmlSerializer serializer = new XmlSerializer(typeof(VersionInfo));
                return (VersionInfo)serializer.Deserialize(reader);
            }
        }
        public class VersionNumber
        {
            public int Major;
            public int Minor;
            public int Build;
            public int Revision;
            private void Init()
            {
                Major = 0;
                Minor = 0;
                Build = 0;
                Revision = 0;            
            }
            public VersionNumber ()
            {
                Init();
            }
            public VersionNumber (int Major, int Minor, int Build, int Revision)
            {
                Init();
                this.Major = Major;
                this.Minor = Minor;
                this.Build = Build;
                this.Revision = Revision;
            }
            public VersionNumber (string FileName)
            {
                Init();
                Assembly assembly = null;
                try
                {
                    assembly = Assembly.LoadFrom (FileName);
                }
                catch (Exception)
                {
                    return;
                }
                if (assembly == null)
                 return;

                Version version = assembly.GetName().Version;
                Major = version.Major;
                Minor = version.Minor;
                Build = version .Build;
                Revision = version.Revision ;
            }
            public int CompareTo (VersionNumber V)
            {
                if (V.Major != Major)
                {
                    return Major.CompareTo(V.Major);
                }
                if (V.Minor != Minor)
                {
                    return Minor.CompareTo(V.Minor);
                }
                if (V.Build != Build)
                {
                    return Build.CompareTo(V.Build);
                }
                if (V.Revision != Revision)
                {
                    return Revision.CompareTo(V.Revision);
                }
                return 0;
            }
            public override string ToString()
            {
                return Major.ToString()+"."+Minor.ToString()+"."+Build.ToString()+"."+Revision.ToString();
            }
        }
        string Language;
        VersionNumber currentVersionNumber;
        VersionInfo lastVersionInfo;
        public DownloadProgressChangedEventHandler DownloadProgress;
        public DownloadDataCompletedEventHandler DownloadCompleted;
        public AsyncCompletedEventHandler DownloadFileCompleted;
        public bool DownloadDone;
        string TemporaryFile;
        string ExecutePath;
        WebClient webClient;
        private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
        }
        private void DownloadDataCompletedCallback(object sender, DownloadDataCompletedEventArgs e)
        {
            DownloadDone = true;
        }
        private void DownloadFileCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
                File.Delete(TemporaryFile);
            DownloadDone = true;
        }
        protected override  void Init()
        {
            base.Init();
            Language = "";
            currentVersionNumber = new VersionNumber();
            lastVersionInfo = null;
            DownloadProgress = new DownloadProgressChangedEventHandler (DownloadProgressCallback);
            DownloadCompleted = new DownloadDataCompletedEventHandler (DownloadDataCompletedCallback);
            DownloadFileCompleted = new AsyncCompletedEventHandler (DownloadFileCompletedCallback);
            DownloadDone = false;
            webClient = null;

        }
        public TelnoNiaUpdate () : base()
        {
            if (directory.Equals(string.Empty))
               directory = "VelvirexUpdater";
        }
        public TelnoNiaUpdate(string applicationName) : base (applicationName)
        {
            if (directory.Equals(string.Empty))
               directory = "VelvirexUpdater";
        }
        public TelnoNiaUpdate(string applicationName, VersionNumber currentVersionNumber) : base(applicationName)
        {
            this.currentVersionNumber = currentVersionNumber;
            if (directory.Equals(string.Empty))
               directory = "VelvirexUpdater";
        }
        
        public VersionNumber CurrentVersionNumber
        {
            get {
                return currentVersionNumber;
            }
            set {
                currentVersionNumber = value;
            }
        } 
        public VersionInfo LastVersionInfo
        {
            get {
                return lastVersionInfo;
            }
            set {
                lastVersionInfo = value;
            }
        }            
        public bool Check()
        {
            if (!(host != null && host.Host != string.Empty) || directory == string.Empty)
               return false;
            try
            {
                WebClient client = new WebClient();
                string configurationFile = directory+"/"+applicationName+Language+".xml";
                Uri uri = new Uri (host,new Uri (configurationFile,UriKind.Relative));
                string lastVersionDocument = client.DownloadString(uri);
                lastVersionInfo = VersionInfo.Load(lastVersionDocument);
                if (currentVersionNumber.CompareTo(lastVersionInfo.MinimumVersionRequired) >= 0)
                {
                    if (lastVersionInfo.Version.CompareTo(currentVersionNumber)> 0)
                       return true;    
                } 
             }
             catch (Exception)
             {
             }
             return false;
        }
        public bool StartDownloadLastVersion()
        {
            if (lastVersionInfo == null || lastVersionInfo.Sources.Count == 0)
               return false;
            DownloadDone = false;
            try
            {
                this.webClient = new WebClient();
                webClient.DownloadProgressChanged += DownloadProgress;
                webClient.DownloadDataCompleted += DownloadCompleted;
                webClient.DownloadFileCompleted += DownloadFileCompleted;
                webClient.CancelAsync();
                for (int i=0;i<lastVersionInfo.Sources.Count;i++)
                {
                    try
                    {
                        TemporaryFile = Path.GetTempFileName();
                        webClient.DownloadFileAsync(new Uri(lastVersionInfo.Sources[i]), TemporaryFile);
                        return true;
                    }
                    catch (Exception)
                    {
                        File.Delete(TemporaryFile);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;                
        }
        public bool ExtractDownloadedLastVersion()
        {
            if (!File.Exists(TemporaryFile))
               return false;
            try
            {
                ExecutePath = System.IO.Path.GetTempPath()+applicationName+"_"+lastVersionInfo.Version.ToString().Replace(".","_");
                // Deletes the destination folder
                if (Directory.Exists(ExecutePath))
                    Directory.Delete(ExecutePath,true);
                // Expands the file
                FastZip fastZip = new FastZip ();
                fastZip.CreateEmptyDirectories = true;
                fastZip.ExtractZip(TemporaryFile, ExecutePath, "");
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                File.Delete(TemporaryFile);
            }
            return true;
        }
        public bool AbortDownload()
        {
            if (webClient != null)
                webClient.CancelAsync();
            return true;
        }
        public bool Update()
        {
            try
            {
                if (lastVersionInfo == null)
                   return false;
                // The update program named by the version info must lie inside the unpacked package
                string ExecutableName = Path.GetFullPath(Path.Combine(ExecutePath, lastVersionInfo.UpdateApplication));
                if (!ExecutableName.StartsWith(Path.GetFullPath(ExecutePath) + Path.DirectorySeparatorChar) || !File.Exists(ExecutableName))
                   return false;
                Process.Start (ExecutableName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        public bool Build (VersionNumber currentVersion, VersionNumber minimumVersionRequired, string sourceFolder, bool includeSubFolders, string destinationFolder, string notes, string sourceUrl)
        {
            try
            {
                string zipName= System.IO.Path.Combine(destinationFolder,applicationName)+".zip";
                if (File.Exists(zipName))
                    File.Delete(zipName);
                // Creates de Zip
                FastZip fastZip = new FastZip();
                fastZip.CreateZip(zipName, sourceFolder, includeSubFolders, null);
                FileInfo zipFile = new FileInfo (zipName);
                VersionInfo versionInfo = new VersionInfo();
                // Parameters
                versionInfo.Size = (UInt32)zipFile.Length;
                versionInfo.MinimumVersionRequired = minimumVersionRequired;
                versionInfo.Version = currentVersion;
                versionInfo.Name = applicationName;
                versionInfo.Notes = notes;
                versionInfo.Sources.Clear();
                versionInfo.Sources.Add(sourceUrl+"/"+applicationName+".zip");
                // Create de Xml with the information
                if (!versionInfo.Save (System.IO.Path.Combine(destinationFolder,applicationName+".xml")))
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    };
}
