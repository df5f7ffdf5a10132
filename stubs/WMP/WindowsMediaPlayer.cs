// Stand-in for the Windows Media Player ActiveX control (AxWMPLib / WMPLib, COM, Windows only): the player
// calls the program makes. Nothing is decoded or heard here: the control keeps the media's URL, the play state
// and the playing position (seconds, running by the clock while playing), and shows them as text.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState { wmppsUndefined, wmppsStopped, wmppsPaused, wmppsPlaying }

    public interface IWMPControls
    {
        void play();
        void pause();
        double currentPosition { get; set; }
        string currentPositionString { get; }
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, WMPLib.IWMPControls
    {
        private readonly Stopwatch _clock = new Stopwatch();
        private readonly Timer _timer = new Timer { Interval = 1000 };
        private double _start;
        private string _url = "";

        public AxWindowsMediaPlayer()
        {
            _timer.Tick += delegate { Invalidate(); };
        }

        /// <summary>Opening a media file starts it from the beginning, as the player's autoStart does.</summary>
        public string URL
        {
            get { return _url; }
            set { _url = value; currentPosition = 0; play(); }
        }

        public WMPLib.IWMPControls Ctlcontrols { get { return this; } }

        public WMPLib.WMPPlayState playState
        {
            get { return _url == "" ? WMPLib.WMPPlayState.wmppsUndefined : _clock.IsRunning ? WMPLib.WMPPlayState.wmppsPlaying : WMPLib.WMPPlayState.wmppsPaused; }
        }

        public void play()
        {
            if (_url == "") return;
            _clock.Start();
            _timer.Start();
            Invalidate();
        }

        public void pause()
        {
            _clock.Stop();
            _timer.Stop();
            Invalidate();
        }

        public double currentPosition
        {
            get { return _start + _clock.Elapsed.TotalSeconds; }
            set { _start = Math.Max(0, value); _clock.Reset(); if (_timer.Enabled) _clock.Start(); Invalidate(); }
        }

        public string currentPositionString
        {
            get { TimeSpan t = TimeSpan.FromSeconds((int)currentPosition); return ((int)t.TotalMinutes).ToString("00") + ":" + t.Seconds.ToString("00"); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _url == "" ? "No media" : Path.GetFileName(_url) + "  " + playState.ToString().Substring(5) + "  " + currentPositionString, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
