/*
 * Stores an effect under CLUSTER1_ACTIVE through _Set8071EffectData while holding the instance
 * lock.
 */
namespace garlanix.hidppio.onboard_profiles
{
    public sealed partial class OnboardProfile : Disposable
    {
        public void SetCluster1Active(Feature8071.EffectData effect_data)
        {
            lock (this)
            {
                this._Set8071EffectData(component_id.CLUSTER1_ACTIVE, effect_data);
            }
        }
    }
}
