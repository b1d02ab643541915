// Stand-in for the platform SDK's (Apollo) location service, which asks the device: GetLocationInfo
// answers through onLocationGotEvent with the position the host gives the engine stand-in
// (Input.SetLocation), or with a failed result described as "unknown" when it gives none.
using UnityEngine;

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
            if (Input.location != null)
            {
                location.Result = ApolloResult.E_ApolloResult_Succ;
                location.Desc = "device";
                location.Longitude = Input.location[0];
                location.Latitude = Input.location[1];
            }
            else
            {
                location.Result = ApolloResult.E_ApolloResult_Error;
                location.Desc = "unknown";
            }
            if (onLocationGotEvent != null)
            {
                onLocationGotEvent(location);
            }
        }
    }
}
