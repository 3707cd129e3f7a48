// Stand-in for DirectShowLib's device enumeration, which no package registry here serves.
// Audio capture devices are hardware reached through DirectShow: this machine has none, so the
// list is empty.
using System;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11D0-BD43-00A0C911CE86");
    }

    public class DsDevice
    {
        public string Name { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            return new DsDevice[0];
        }
    }
}
