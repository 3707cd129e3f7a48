internal sealed class PipeServerGroup {
    private int serverCount;
    private global::System.IO.Pipes.NamedPipeServerStream[] servers;
    private global::System.IO.Pipes.NamedPipeServerStream server;
    private global::System.IO.StreamWriter[] writers;
    private global::System.IO.StreamWriter writer;
    
	/// <summary>
	/// The pipes and index arguments are ignored; every array starts with all slots null.
	/// </summary>
	public PipeServerGroup(global::System.IO.Pipes.NamedPipeServerStream[] pipes, int index) {
        // Servers are sized with a literal 22 while writers use serverCount, so keep both counts
        // equal when changing either.
        servers = new global::System.IO.Pipes.NamedPipeServerStream[22];
        serverCount = 22;
        writers = new global::System.IO.StreamWriter[serverCount];
    }
}
