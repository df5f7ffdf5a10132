// Stand-in for System.Speech.Synthesis (Windows speech engines, absent from Mono): the synthesizer calls the
// program makes, spoken by the espeak-ng command (its voices are the installed voices; rate -10..10 scales the
// default 175 words a minute by up to 3 times either way, as SAPI does). Pause/Resume stop and continue the
// speaking process; with no sound device espeak-ng ends at once and nothing is heard.
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace System.Speech.Synthesis
{
    public enum SynthesizerState { Ready, Speaking, Paused }

    public class VoiceInfo
    {
        public string Name { get; internal set; }
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; internal set; }
    }

    public class SpeechSynthesizer : IDisposable
    {
        private static ReadOnlyCollection<InstalledVoice> _voices;
        private Process _speaking;
        private bool _paused;
        private string _voice;
        private int _rate;

        public int Rate
        {
            get { return _rate; }
            set
            {
                if (value < -10 || value > 10) throw new ArgumentOutOfRangeException(nameof(value));
                _rate = value;
            }
        }

        /// <summary>The voices `espeak-ng --voices` lists, by name (4th column).</summary>
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            if (_voices == null)
            {
                ProcessStartInfo info = new ProcessStartInfo("espeak-ng", "--voices") { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process p = Process.Start(info))
                    _voices = p.StandardOutput.ReadToEnd().Split('\n').Skip(1)
                        .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Where(c => c.Length > 3)
                        .Select(c => new InstalledVoice { VoiceInfo = new VoiceInfo { Name = c[3] } }).ToList().AsReadOnly();
            }
            return _voices;
        }

        public void SelectVoice(string name)
        {
            if (!GetInstalledVoices().Any(v => v.VoiceInfo.Name == name)) throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.");
            _voice = name;
        }

        public SynthesizerState State
        {
            get { return _speaking == null || _speaking.HasExited ? SynthesizerState.Ready : _paused ? SynthesizerState.Paused : SynthesizerState.Speaking; }
        }

        public void SpeakAsync(string textToSpeak)
        {
            string args = "-s " + (int)(175 * Math.Pow(3, _rate / 10.0)) + (_voice == null ? "" : " -v \"" + _voice + "\"") + " --stdin";
            _speaking = Process.Start(new ProcessStartInfo("espeak-ng", args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true });
            _paused = false;
            _speaking.StandardInput.Write(textToSpeak);
            _speaking.StandardInput.Close();
        }

        public void SpeakAsyncCancelAll()
        {
            if (State != SynthesizerState.Ready) _speaking.Kill();
        }

        public void Pause()
        {
            if (State == SynthesizerState.Speaking && Signal("STOP")) _paused = true;
        }

        public void Resume()
        {
            if (State == SynthesizerState.Paused && Signal("CONT")) _paused = false;
        }

        private bool Signal(string signal)
        {
            using (Process kill = Process.Start("kill", "-" + signal + " " + _speaking.Id))
            {
                kill.WaitForExit();
                return kill.ExitCode == 0;
            }
        }

        public void Dispose()
        {
            SpeakAsyncCancelAll();
        }
    }
}
