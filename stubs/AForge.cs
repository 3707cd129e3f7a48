// Stand-in for the AForge.NET video libraries (AForge.Video, AForge.Video.DirectShow and the
// AForge.Controls VideoSourcePlayer), which no package registry here serves. Video capture devices
// are hardware: this machine has none, so the device list is empty and no frames are produced.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace AForge.Video
{
    public interface IVideoSource
    {
        bool IsRunning { get; }
        void SignalToStop();
    }
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        // No capture devices can be enumerated without DirectShow.
        public FilterInfoCollection(Guid category) : base(new List<FilterInfo>())
        {
        }
    }

    public class VideoCapabilities
    {
    }

    public class VideoCaptureDevice : AForge.Video.IVideoSource
    {
        public VideoCaptureDevice(string deviceMoniker)
        {
        }

        public Size DesiredFrameSize { get; set; }
        public int DesiredFrameRate { get; set; }
        public bool IsRunning { get { return false; } }

        public void SignalToStop()
        {
        }
    }
}

namespace AForge.Controls
{
    public class VideoSourcePlayer : Control
    {
        public Color BorderColor { get; set; }
        public AForge.Video.IVideoSource VideoSource { get; set; }

        public void Start()
        {
        }
    }
}
