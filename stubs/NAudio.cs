// Stand-in for NAudio.CoreAudioApi's endpoint enumeration. The NAudio package needs ole32.dll
// (Windows Core Audio), which Mono does not have; audio endpoints are hardware and this machine
// lists none.
using System.Collections.Generic;

namespace NAudio.CoreAudioApi
{
    public enum DataFlow
    {
        Capture
    }

    public enum DeviceState
    {
        Active
    }

    public class MMDevice
    {
        public string FriendlyName { get; private set; }
        public string DeviceFriendlyName { get; private set; }
    }

    public class MMDeviceCollection : List<MMDevice>
    {
    }

    public class MMDeviceEnumerator
    {
        public MMDeviceCollection EnumerateAudioEndPoints(DataFlow dataFlow, DeviceState stateMask)
        {
            return new MMDeviceCollection();
        }
    }
}
