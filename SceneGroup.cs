/// <summary>
/// Pairs a name with a list of SourceInfo entries, keeping the given list itself rather than a
/// copy.
/// </summary>
sealed class SceneGroup
{
    public System.Collections.Generic.List<SourceInfo> Sources;
    public string Name;
    public SceneGroup(System.Collections.Generic.List<SourceInfo> sources, string name)
    {
        this.Sources = sources;
        this.Name = name;
    }
}
