/*
 * Holds a native lambda pointer. GetInfo runs it through Module1 and keeps this provider reachable
 * until the call returns.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class InfoProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.ar.__l2.InfoLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.Info GetInfo()
		{
			var result = Module1.InvokeInfoLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
