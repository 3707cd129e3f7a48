/// <summary>
/// Holds two public, mutable strings, Key and Value, which the constructor sets together.
/// </summary>
sealed class StringPair {
  public string Key;
  public string Value;

  public StringPair(string key, string value) {
    Key = key;
    Value = value;
  }
}
