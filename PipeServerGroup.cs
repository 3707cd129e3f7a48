/// <summary>
/// Groups a fixed count of 22 named-pipe server slots with a matching array of 22 StreamWriter
/// slots. The constructor sizes both arrays from that count, so every slot starts null until it is
/// assigned. The single server and writer fields are also left null.
/// </summary>
internal sealed class PipeServerGroup {
    private int serverCount;
    private global::System.IO.Pipes.NamedPipeServerStream[] servers;
    private global::System.IO.Pipes.NamedPipeServerStream server;
    private global::System.IO.StreamWriter[] writers;
    private global::System.IO.StreamWriter writer;
    
	public PipeServerGroup(global::System.IO.Pipes.NamedPipeServerStream[] pipes, int index) {
        serverCount = 22;
        servers = new global::System.IO.Pipes.NamedPipeServerStream[serverCount];
        writers = new global::System.IO.StreamWriter[serverCount];
    }
}
