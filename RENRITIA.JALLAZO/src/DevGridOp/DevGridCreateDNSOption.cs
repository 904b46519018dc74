namespace RENRITIA.JALLAZO.DevGridOp
{
    /// <summary>
    /// Generates DNS by type.
    /// </summary>
    public enum DevGridCreateDNSOption
    {
        /// <summary>
        /// The values are explicit and select which builder creates the DNS.
        /// </summary>
        NormalDNS = 0x00,
        FormAutoMixerGainSharingDNS = 0x01,
        FormMaxtrixStereoDNS=0x02,
    }
}
