/*
 * Stores an effect under CLUSTER0_ACTIVE through _Set8071EffectData while holding the instance
 * lock.
 */
namespace garlanix.hidppio.onboard_profiles
{
    public sealed partial class OnboardProfile : Disposable
    {
        public void SetCluster0Active(Feature8071.EffectData effect_data)
        {
            lock (this)
            {
                this._Set8071EffectData(component_id.CLUSTER0_ACTIVE, effect_data);
            }
        }
    }
}
