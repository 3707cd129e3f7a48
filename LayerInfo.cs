/// <summary>
/// Plain mutable record of one layer's index, source id, order, layer number, timestamp, flags and
/// label, all set by the constructor.
/// </summary>
sealed class LayerInfo
{
    public string Label;
    public int Order;
    public int SourceId;
    public long Timestamp;
    public int Index;
    public int Layer;
    public int Flags;
    public LayerInfo(int index, int sourceId, int order, int layer, long timestamp, int flags, string label)
    {
        this.SourceId = sourceId;
        this.Label = label;
        this.Order = order;
        this.Timestamp = timestamp;
        this.Index = index;
        this.Layer = layer;
        this.Flags = flags;
    }
}
