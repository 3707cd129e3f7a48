/// <summary>
/// Plain record of a source's Name, Path, Id and isEnabled flag; the address argument becomes Id.
/// </summary>
sealed class SourceInfo
{
    public string Name;
    public string Path;
    public string Id;
    public bool isEnabled;
    public SourceInfo(string name, string path, string address, bool selected)
    {
        this.Name = name;
        this.Path = path;
        this.Id = address;
        this.isEnabled = selected;
    }
}
