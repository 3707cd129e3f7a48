// Compile-only stand-ins for the runtime that decodes the program's hidden strings
// (ResourceStrings.GetString). The encrypted resource and its key are not in these sources:
// nothing here decodes anything.
using System;

static class v
{
    internal static uint om()
    {
        throw new NotSupportedException();
    }
}

static class s
{
    internal static byte[] oc(byte[] key, byte[] data)
    {
        throw new NotSupportedException();
    }
}
