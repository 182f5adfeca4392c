/*
 * Holds a native lambda pointer. GetZoneEffectInfo invokes it via Module1 and keeps this provider
 * reachable until the call has returned.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class ZoneEffectInfoProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.bb.__l2.ZoneEffectInfoLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.ZoneEffectInfo GetZoneEffectInfo()
		{
			var result = Module1.InvokeZoneEffectInfoLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
