namespace PelteNix.Drivers
{
    public enum TrafficFilterInfo
    {
        NA,         //only in normal traffic messages
        PENDING,
        FILTERED,   //vor und nach dem filtern
        EVALUATED
    }

    public enum TrafficType
    {
        //states pro zeitablauf gepflegt usw.! (net im drv)
        OTHER,
        STATE_CHANGE,
        CONFIG_CHANGE,
        TRAFFIC_OUT,
        TRAFFIC_IN,
        ECHO,
        MESSAGE, //in/out - phys. layer (nicht protocol)
        ERROR,
        WakeUp,
        Tx = TRAFFIC_OUT // name used by the ASAM communication (009)
    }
}
