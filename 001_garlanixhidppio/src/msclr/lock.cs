namespace msclr
{
	/// <summary>
	/// Scoped monitor lock: holds the object's monitor from construction until Dispose.
	/// </summary>
	public sealed class @lock : System.IDisposable
	{
		private readonly object m_object;

		public @lock(object obj)
		{
			m_object = obj;
			System.Threading.Monitor.Enter(m_object);
		}

		public void Dispose()
		{
			System.Threading.Monitor.Exit(m_object);
		}
	}
}
