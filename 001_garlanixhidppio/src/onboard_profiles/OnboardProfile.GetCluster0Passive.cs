/*
 * Returns the effect stored under CLUSTER0_PASSIVE through _Get8071EffectData, called while
 * holding this instance's lock.
 */
namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        public Feature8071.EffectData GetCluster0Passive()
        {
            lock (this)
            {
                GC.KeepAlive(this);
                return this._Get8071EffectData(component_id.CLUSTER0_PASSIVE);
            }
        }
    }
}
