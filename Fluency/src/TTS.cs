using System.Collections.Generic;
using System.Linq;
using System.Speech.Synthesis;

namespace Fluency
{
	/// <summary>
	/// Text-to-speech of the accessibility mode: speaks with the voice and rate (-10..10) chosen in
	/// Preferences; a new text stops the one being spoken.
	/// </summary>
	public class TTS
	{
		public int _ttsRate;
		public string _ttsVoice;
		private readonly SpeechSynthesizer _synth = new SpeechSynthesizer();

		public TTS(int rate, string voice)
		{
			_ttsRate = rate;
			_ttsVoice = voice;
		}

		public List<string> GetVoices()
		{
			return _synth.GetInstalledVoices().Select(v => v.VoiceInfo.Name).ToList();
		}

		public void Speak(string text)
		{
			_synth.SpeakAsyncCancelAll();
			_synth.Rate = _ttsRate;
			// A voice of another machine (or none chosen) leaves the default voice.
			if (GetVoices().Contains(_ttsVoice)) _synth.SelectVoice(_ttsVoice);
			_synth.SpeakAsync(text);
		}

		public void PauseResume()
		{
			if (_synth.State == SynthesizerState.Speaking) _synth.Pause();
			else if (_synth.State == SynthesizerState.Paused) _synth.Resume();
		}
	}
}
