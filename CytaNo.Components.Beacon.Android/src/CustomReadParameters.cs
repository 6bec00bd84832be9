/*
 * Overrides CreateInstance so the base ReadParameters produces a CustomReadParameters instance.
 */
namespace CytaNo.Components.Beacon.Android
{
    public class CustomReadParameters: ReadParameters
    {
        protected override ReadParameters CreateInstance()
        {
            return new CustomReadParameters();
        }
    }
}
