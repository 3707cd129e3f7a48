/// <summary>
/// Keeps a reference to the caller's values array, not a copy, so changes made through either are
/// seen by both. Also stores the given slot and allocates 22 StreamWriter slots, all initially
/// null.
/// </summary>
internal sealed class PipeWriterHost{ 
	private int writerCount; 
	private int slot; 
	private int[] values;
	private System.IO.Pipes.NamedPipeServerStream server; 
	private System.IO.StreamWriter[] writers; 
	private System.IO.StreamWriter writer; 

	public PipeWriterHost(int[] values, int mode, int slot) { 
		this.values = values; 
		writerCount = 22; 
		this.slot = slot; 
		writers = new System.IO.StreamWriter[writerCount]; 
	} 
} 
