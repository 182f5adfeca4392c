namespace garlanix.hidppio
{
    public class Feature8061Base : garlanix.hidppio.Feature
    {
        private unsafe hidpp_v2_feature* m_feat;

        /// <summary>
        /// 32865 is 0x8061; the value is public and mutable, so assigning it changes the id for
        /// every user.
        /// </summary>
        public static int FeatureId = 32865;

        public Feature8061Base(garlanix.hidppio.DeviceBase device) : base(device, new FeatureDescr(device, FeatureId))
        {
        }

        public unsafe Feature8061Handle* NativeFeature
        {
            get;
        }
    }

    public sealed class Feature8061 : garlanix.hidppio.Feature8061Base
    {
        public Feature8061(garlanix.hidppio.DeviceBase device) : base(device)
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
