/*
 * Holds a native lambda pointer. GetLEDBinning invokes it via Module1 and keeps this provider
 * reachable until the call has returned.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class LEDBinningProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.at.__l2.LEDBinningLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.LEDBinning GetLEDBinning()
		{
			var result = Module1.InvokeLEDBinningLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
