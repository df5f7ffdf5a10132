using System.Collections.Generic;

namespace Fluency
{
    /// <summary>What a document/project profile (ReportGen.PPAnalyzeText) is asked to work out, and the terms it finds.</summary>
    public class PPVars
    {
        /// <summary>Source and target language names ("English").</summary>
        public string source = "", target = "";
        public bool getTMPercent, getHomogeneity, getTerms, getTradosOut;
        /// <summary>Term candidates found when getTerms is set.</summary>
        public List<string> lbTerms = new List<string>();
    }

    /// <summary>The documents a QA report (ReportGen.QAAnalyzeText) covers; isProject: they are the project's, not the open ones.</summary>
    public class QAVars
    {
        public List<Document> documents = new List<Document>();
        public bool isProject;
    }

    /// <summary>What a profile leaves besides its report text.</summary>
    public class ProjectProfileResults
    {
        /// <summary>The report as comma-separated lines ("label, value").</summary>
        public string csvExportResults = "";
    }

    /// <summary>Counts of one document of a project (Project.Stats, kept in the .fpf file).</summary>
    public class ProjectStats
    {
        public string documentName;
        public int sourcewords, targetwords, totalsegments, untranslatedsegments;
        /// <summary>Translation speed, words per hour.</summary>
        public int wph;
    }
}
