namespace Fluency
{
	public partial class Form1
	{
		/// <summary>Reads text aloud (accessibility mode, Ctrl+Alt+Shift+O).</summary>
		public void SpeakText(string text)
		{
			_fluencyTTS.Speak(text);
		}

		/// <summary>Pauses the text being read aloud, or goes on with it.</summary>
		public void PauseResumeTTS()
		{
			_fluencyTTS.PauseResume();
		}
	}
}
