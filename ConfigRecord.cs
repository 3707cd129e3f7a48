/// <summary>
/// Mutable value type that holds one record's numeric bounds, timeout, text fields, enabled flag
/// and path; each copy is independent.
/// </summary>
internal struct ConfigRecord
{ 
	public int Id; 
	public int Version; 
	public int Left; 
	public int Top; 
	public int Right; 
	public int Bottom; 
	public int Timeout; 
	public string Title; 
	public string Description; 
	public bool Enabled; 
	public string Path; 
} 
