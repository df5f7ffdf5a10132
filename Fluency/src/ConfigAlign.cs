/*
 * Stores and reloads the alignment settings object as a binary-serialized file named
 * fluencyAlign.cfg, and defines a serializable source/target string pair. The file lives in the
 * parent of the per-user application data folder, because GetDirectoryName drops that path's last
 * segment. Call CheckConfigFile before LoadConfig, which opens with FileMode.Open and throws when
 * the file is absent.
 */
using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO;

namespace Fluency
{
	public static class ConfigAlign
	{
		public static void SaveConfig(ConfigFileAlign config)
		{
			BinaryFormatter bin = new BinaryFormatter();
			string dirPath = Path.GetDirectoryName(Application.LocalUserAppDataPath);
            string loc = Path.Combine(dirPath, "fluencyAlign.cfg");
			FileStream stream = new FileStream(loc, FileMode.OpenOrCreate);
			bin.Serialize(stream, config);
			stream.Close();
		}
		public static ConfigFileAlign LoadConfig()
		{
            string dirPath = Path.GetDirectoryName(Application.LocalUserAppDataPath);
            string loc = Path.Combine(dirPath, "fluencyAlign.cfg");
			FileStream stream = new FileStream(loc, FileMode.Open);
			stream.Seek(0, SeekOrigin.Begin);
            BinaryFormatter bin = new BinaryFormatter();
            ConfigFileAlign result = (ConfigFileAlign)bin.Deserialize(stream);
			stream.Close();
			return result;
		}
		/// <summary>
		/// Any exception while checking for the file is swallowed and reported as false.
		/// </summary>
		public static bool CheckConfigFile()
		{
            string dirPath = Path.GetDirectoryName(Application.LocalUserAppDataPath);
            string loc = Path.Combine(dirPath, "fluencyAlign.cfg");
			try
			{
				if (File.Exists(loc))
					return true;
			}
			catch {;} return false;
		}
	}

	[Serializable]
	public class SourceTarget
	{
		private string _source;
		private string _target;

		public string Source { get { return _source; } set { _source = value; } }
		public string Target { get { return _target; } set { _target = value; } }

		public SourceTarget() { }

		public SourceTarget(string source, string target) { _source = source; _target = target; }

        /// <summary>
        /// Source maps to First and Target to Second; converting to StringPair needs no cast, while
        /// the reverse direction does.
        /// </summary>
        public static implicit operator StringPair(SourceTarget seg)
        {
            return new StringPair(seg.Source, seg.Target);
        }

        public static explicit operator SourceTarget(StringPair seg)
        {
            return new SourceTarget(seg.First, seg.Second);
        }
	}
}
