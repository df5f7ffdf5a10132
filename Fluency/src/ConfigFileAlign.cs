using System;

namespace Fluency
{
	/// <summary>
	/// The alignment settings kept in fluencyAlign.cfg (ConfigAlign): the segmentation rules and
	/// exceptions, and the languages and locales (which the older AlignProject files carry).
	/// </summary>
	[Serializable]
	public class ConfigFileAlign
	{
		public string[] rules;
		public string[] exceptions;
		public string scrLang;
		public string srcLocale;
		public string tarLang;
		public string tarLocale;
	}
}
