namespace garlanix.hidppio
{
    public class Feature8061Base : Feature
    {
        private unsafe hidpp_v2_feature* m_feat;

        /// <summary>
        /// The value is public and mutable, so assigning it changes the id for every user.
        /// </summary>
        public static int FeatureId = 0x8061;

        public Feature8061Base(DeviceBase device) : base(device, new FeatureDescr(device, FeatureId))
        {
        }

        public unsafe Feature8061Handle* NativeFeature
        {
            get;
        }
    }

    public sealed class Feature8061 : Feature8061Base
    {
        public Feature8061(DeviceBase device) : base(device)
        {
        }

        /// <summary>
        /// Byte values 0 and 1 as sent on the wire.
        /// </summary>
        public enum ConnectionType : byte
        {
            WIRED = 0,
            WIRELESS = 1
        }
    }
}
