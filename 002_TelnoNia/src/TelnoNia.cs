using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
namespace TelnoNia
{

    public class TelnoNia
    {
        protected string applicationName;
        public TelnoNia () : this (string.Empty)
        {
        }
        public TelnoNia(string applicationName)
        {
            this.applicationName = applicationName;
            Init();
            LoadConfiguration();
        }
        protected virtual void Init()
        {
        }
        public string ApplicationName
        {
            get {
                return applicationName;
            }
            set {
                applicationName = value;
            }
        }
        // Folder holding the <TypeName>.xml configuration files; it exists once read.
        public string ConfigurationPath
        {
            get {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TelnoNia");
                if (!Directory.Exists(path))
                   Directory.CreateDirectory(path);
                return path;
            }
        }
        public virtual byte[] ConfigurationHash()
        {
            SHA1 sha = System.Security.Cryptography.SHA1.Create();
            return sha.ComputeHash(Encoding.UTF8.GetBytes(applicationName));
        }
        public virtual bool LoadConfiguration(string configurationFile)
        {
            return false;
        }
        public virtual bool LoadConfiguration()
        {
            return (LoadConfiguration(Path.Combine(ConfigurationPath,GetType().Name+".xml")));
        }
        public virtual bool SaveConfiguration()
        {
            return false;
        }
        public virtual bool Download(string remoteFileName, string localFileName)
        {
            return false;
        }
        public virtual Uri Upload(string localFileName, string remoteFileName)
        {
            return null;
        }
    }
}
