// Stand-in for the platform SDK's (Apollo) location service: there is no position source here, so
// GetLocationInfo answers through onLocationGotEvent with a failed result described as "unknown".
namespace Apollo
{
    public delegate void OnLocationGotNotifyHandle(ApolloLocation location);

    public class ApolloLocation
    {
        public ApolloResult Result;
        public string Desc;
        public double Longitude;
        public double Latitude;
    }

    public class IApolloLbsService
    {
        public event OnLocationGotNotifyHandle onLocationGotEvent;

        public void GetLocationInfo()
        {
            ApolloLocation location = new ApolloLocation();
            location.Result = ApolloResult.E_ApolloResult_Error;
            location.Desc = "unknown";
            if (onLocationGotEvent != null)
            {
                onLocationGotEvent(location);
            }
        }
    }
}
