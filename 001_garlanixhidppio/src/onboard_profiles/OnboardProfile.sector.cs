namespace garlanix.hidppio.onboard_profiles
{
    using System;

    public sealed partial class OnboardProfile : Disposable
    {
        /// <summary>
        /// A profile of the format that the manager describes, holding no sector yet.
        /// </summary>
        internal unsafe OnboardProfile(profile_memory_manager* manager)
        {
            this.m_manager = manager;
        }

        /// <summary>
        /// Keeps a copy of the given sector and frees the copy held before, so no two profiles
        /// share or free the same bytes.
        /// </summary>
        private unsafe void _SetNativeSector(NativeStandard.ByteVector* sector)
        {
            NativeStandard.ByteVector* copy = NativeModule.byte_vector_copy(sector);
            NativeStandard.ByteVector* held = this.m_native_sector;
            this.m_native_sector = copy;
            if (held != null)
            {
                NativeModule.byte_vector_destroy(held);
                NativeModule.delete((void*) held, 24UL);
            }
        }

        /// <summary>
        /// Throws when the profile holds no sector, or one whose length is not the format's sector size.
        /// </summary>
        private unsafe void _validate_sector_or_throw()
        {
            NativeStandard.ByteVector* sector = this.m_native_sector;
            if (sector == null)
            {
                throw new InvalidOperationException("The profile holds no sector.");
            }
            if (sector->end - sector->begin != this.m_manager->sector_size)
            {
                throw new InvalidOperationException(string.Format("The profile's sector holds {0} bytes, the device's sectors {1}.", sector->end - sector->begin, this.m_manager->sector_size));
            }
        }

        /// <summary>
        /// Reads an LED record: the effect id, then the effect's 10 data bytes. Without the
        /// component, a disabled effect.
        /// </summary>
        private unsafe Feature8071.EffectData _Get8071EffectData(component_id id)
        {
            this._validate_sector_or_throw();
            Feature8071.EffectData effect_data = new Feature8071.EffectData();
            if (NativeModule.all_profile_info_HasComponent(this.m_manager, id))
            {
                byte* record = NativeModule.component_bytes(this.m_manager, id, this.m_native_sector);
                effect_data.effect_id = (Feature8071.EFFECT_ID) record[0];
                for (int i = 0; i < 10; i++)
                {
                    effect_data.data[i] = record[1 + i];
                }
            }
            return effect_data;
        }

        /// <summary>
        /// Writes an LED record; without the component, nothing changes.
        /// </summary>
        private unsafe void _Set8071EffectData(component_id id, Feature8071.EffectData effect_data)
        {
            this._validate_sector_or_throw();
            if (NativeModule.all_profile_info_HasComponent(this.m_manager, id))
            {
                byte* record = NativeModule.component_bytes(this.m_manager, id, this.m_native_sector);
                record[0] = (byte) effect_data.effect_id;
                for (int i = 0; i < 10; i++)
                {
                    record[1 + i] = effect_data.data[i];
                }
            }
        }
    }
}
