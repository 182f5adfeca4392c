/*
 * Holds a native lambda pointer. GetZoneInfo invokes it via Module1 and keeps this provider
 * reachable until the call returns.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class ZoneInfoProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.bc.__l2.ZoneInfoLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.ZoneInfo GetZoneInfo()
		{
			var result = Module1.InvokeZoneInfoLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
