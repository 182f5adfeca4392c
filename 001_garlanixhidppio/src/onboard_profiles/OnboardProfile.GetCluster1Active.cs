/*
 * Returns the effect stored under CLUSTER1_ACTIVE through _Get8071EffectData, called while holding
 * this instance's lock.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public Feature8071.EffectData GetCluster1Active()
        {
            lock (this)
            {
                GC.KeepAlive(this);
                return this._Get8071EffectData(component_id.CLUSTER1_ACTIVE);
            }
        }
    }
}
