/*
 * Returns strings by integer id, decoding them from an embedded resource and caching the results.
 * GetString works under a lock on the cache. On first use it opens the resource, reads key
 * material, takes the assembly's public key token and builds a seed. It then seeks to an offset
 * derived from the id and seed, reads a header and may follow a redirect to another id. The
 * payload goes through s.oc, optional token mixing and optional Decompress before becoming a
 * string. A final check on state decides whether that string or a hex fallback is returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

static class ResourceStrings
{
  private static BinaryReader reader;
  private static byte[] keyBytes;
  private static short keyLength;
  private static int state;
  private static byte[] publicKeyToken;
  private static int seedValue;
  /// <summary>
  /// The capacity 617 matches the count at which the reader and key material are released further
  /// down.
  /// </summary>
  private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(617);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static string GetString(int id)
  {
    lock (cache)
    {
      string result;
      int seed;
      int position;
      byte[] key;
      int header;
      while (true)
      {
        if (cache.TryGetValue(id, out result))
          return result;

        if (reader == null)
        {
          Assembly assembly = Assembly.GetExecutingAssembly();
          state = 1610370;
          Stream resource = assembly.GetManifestResourceStream("\u2006\u2002\u2008\u2001\u2008\u2007\u2006\u200A\u2003\u2001\u2005");
          int skip = 1;
          // state is folded with values that depend on whether the caller's stack frame, method
          // and declaring type were found; later branches compare state against fixed values.
          StackTrace trace = new StackTrace(skip, false);
          state ^= 6470 | skip;
          skip--;
          StackFrame frame = trace.GetFrame(skip);
          MethodBase method = frame == null ? null : frame.GetMethod();
          state ^= skip + 128;
          Type callerType = method == null ? null : method.DeclaringType;
          if (frame == null)
            state ^= 219315;
          bool unknownCaller = callerType == typeof(RuntimeMethodHandle);
          state ^= 160;
          if (!unknownCaller)
          {
            unknownCaller = callerType == null;
            if (unknownCaller)
              state ^= 219283;
          }
          if (unknownCaller == (trace != null))
            state ^= 32;
          state ^= 6502 | skip + 1;

          reader = new BinaryReader(resource);
          // A nonzero size means one shared key stored up front. Zero means a key length follows,
          // where -1 selects a per-entry length read at each string.
          short keySize = (short)(reader.ReadInt16() ^ -4727);
          if (keySize == 0)
            keyLength = (short)(reader.ReadInt16() ^ -12984);
          else
            keyBytes = reader.ReadBytes(keySize);

          AssemblyName name;
          try { name = assembly.GetName(); }
          catch { name = new AssemblyName(assembly.FullName); }
          publicKeyToken = name.GetPublicKeyToken();
          if (publicKeyToken != null && publicKeyToken.Length == 0)
            publicKeyToken = null;

          int initialSeed = 1193666890;
          initialSeed ^= (int)(uint)v.om();
          initialSeed ^= 894352000;
          seedValue = initialSeed;
          state = (state & 268435314) ^ 6788;
        }
        seed = seedValue;

        // The id is mapped to its entry's byte offset by XOR with a constant and the seed, so a
        // different seed seeks to a different place.
        position = id ^ -692327020 ^ seed;
        reader.BaseStream.Position = position;

        if (keyBytes != null)
          key = keyBytes;
        else
        {
          short length = keyLength == -1
            ? (short)(reader.ReadInt16() ^ -28022 ^ position)
            : keyLength;
          if (length == 0)
            key = null;
          else
          {
            key = reader.ReadBytes(length);
            for (int i = 0; i != key.Length; i++)
              key[i] ^= (byte)(seedValue >> ((i & 3) << 3));
          }
        }

        header = reader.ReadInt32() ^ position ^ -1403898662 ^ seed;
        // A decoded header of -2 marks a redirect. The next four bytes are taken high to low as
        // bytes 1, 3, 0, 2 and give a new id, and the loop retries, checking the cache first.
        if (header != -2)
          break;

        byte[] redirect = reader.ReadBytes(4);
        int mask = -1403898662 ^ seed;
        id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -mask;
      }

      // The top three header bits are flags and the low 29 bits are the payload length;
      // 0x40000010, for example, means compressed, 16 bytes to read.
      bool singleByteChars = (header & int.MinValue) != 0;
      bool compressed = (header & 0x40000000) != 0;
      bool skipCache = (header & 0x20000000) != 0;
      header &= 0x1FFFFFFF;

      byte[] data = s.oc(key, reader.ReadBytes(header));
      if ((publicKeyToken != null) != (state != 1607814))
      {
        for (int i = 0; i < header; i++)
        {
          byte tokenByte = publicKeyToken[i & 7];
          tokenByte = (byte)(tokenByte << 3 | tokenByte >> 5);
          data[i] = (byte)(data[i] ^ tokenByte);
        }
      }

      int check = state - 12;
      byte[] output;
      int outputLength;
      if (!compressed)
      {
        output = data;
        outputLength = header;
      }
      else
      {
        // The first four payload bytes hold the expanded length, taken high to low from bytes 1,
        // 0, 3, 2; compressed data starts at offset 4.
        outputLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
        output = new byte[outputLength];
        Decompress(data, 4, output);
      }

      if (singleByteChars && check == 1607802)
      {
        char[] chars = new char[outputLength];
        for (int i = 0; i < outputLength; i++)
          chars[i] = (char)output[i];
        result = new string(chars);
      }
      else
        result = Encoding.Unicode.GetString(output, 0, output.Length);

      check += (127 + (check & 3)) << 5;
      if (check != 1611930)
        result = ((id + header) ^ 936568 ^ (check & 1293)).ToString("X");

      // Strings flagged to skip the cache are decoded again on every call. At 617 cached entries
      // the reader and keys are dropped, so a later miss reopens the resource through the reader
      // == null path.
      if (!skipCache)
      {
        result = string.Intern(result);
        cache.Add(id, result);
        if (cache.Count == 617)
        {
          reader.Close();
          reader = null;
          publicKeyToken = null;
          keyBytes = null;
        }
      }
      return result;
    }
  }

  /// <summary>
  /// Expands an LZ-style stream in which each flag byte governs the next eight items, low bit
  /// first. A clear bit copies one literal byte. A set bit reads two bytes: a length of (first
  /// &gt;&gt; 2) + 3, from 3 to 66, and a 10-bit back distance. Copies run byte by byte so
  /// overlapping matches repeat data. A distance reaching before the start ends decoding early,
  /// leaving the remaining bytes zero.
  /// </summary>
  private static void Decompress(byte[] source, int position, byte[] destination)
  {
    int written = 0;
    int flags = 0;
    int mask = 128;
    int total = destination.Length;
    while (written < total)
    {
      mask <<= 1;
      if (mask == 256)
      {
        mask = 1;
        flags = source[position++];
      }

      if ((flags & mask) != 0)
      {
        int count = (source[position] >> 2) + 3;
        int distance = (source[position] << 8 | source[position + 1]) & 0x3FF;
        position += 2;
        int from = written - distance;
        if (from < 0)
          return;
        while (--count >= 0 && written < total)
          destination[written++] = destination[from++];
      }
      else
        destination[written++] = source[position++];
    }
  }
}
