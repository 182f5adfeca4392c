/*
 * Stores an effect under SIDE_POWER_SAVE_LIGHTING through _Set8071EffectData while holding the
 * instance lock.
 */
namespace garlanix.hidppio.onboard_profiles
{
    public sealed partial class OnboardProfile : Disposable
    {
        public void SetSidePowerSaveLighting(Feature8071.EffectData effect_data)
        {
            lock (this)
            {
                this._Set8071EffectData(component_id.SIDE_POWER_SAVE_LIGHTING, effect_data);
            }
        }
    }
}
