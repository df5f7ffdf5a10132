using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Fluency
{
    /// <summary>
    /// A Fluency project (.fpf): its name and folder, the translation files it holds
    /// (path in First, display name in Second), their language pairs, the files open in it and
    /// the statistics of each document.
    /// </summary>
    [Serializable]
    public class Project
    {
        public string ProjectName = "";
        public string ProjectPath = "";
        public List<StringPair> DocumentList = new List<StringPair>();
        public List<string> LanguageList = new List<string>();
        public List<string> OpenDocuments = new List<string>();
        public List<ProjectStats> Stats = new List<ProjectStats>();
        public int CurDoc;

        /// <summary>
        /// Writes the project as XML into ProjectPath\ProjectName.fpf.
        /// </summary>
        public void Save()
        {
            using (StreamWriter sw = new StreamWriter(Path.Combine(ProjectPath, ProjectName + ".fpf"), false, System.Text.Encoding.UTF8))
                new XmlSerializer(typeof(Project)).Serialize(sw, this);
        }

        /// <summary>
        /// Reads a project file. The folder of the file becomes the project folder, so a moved
        /// project still finds its documents.
        /// </summary>
        public static Project Load(string fileName)
        {
            Project project;
            using (StreamReader sr = new StreamReader(fileName, System.Text.Encoding.UTF8, true))
                project = (Project)new XmlSerializer(typeof(Project)).Deserialize(sr);
            project.ProjectPath = Path.GetDirectoryName(fileName);
            project.OpenDocuments.Clear();
            return project;
        }
    }
}
