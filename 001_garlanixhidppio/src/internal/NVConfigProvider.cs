/*
 * Holds a native lambda pointer. GetNVConfig invokes it via Module1 and keeps this provider
 * reachable until the call returns.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class NVConfigProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.au.__l2.NVConfigLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.NVConfig GetNVConfig()
		{
			var result = Module1.InvokeNVConfigLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
