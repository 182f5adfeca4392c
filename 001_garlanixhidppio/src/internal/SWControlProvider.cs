/*
 * Holds a native lambda pointer. GetSWControl invokes it via Module1 and keeps this provider
 * reachable until the call returns.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class SWControlProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.az.__l2.SWControlLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.SWControl GetSWControl()
		{
			var result = Module1.InvokeSWControlLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
