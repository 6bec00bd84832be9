/*
 * Overrides CreateInstance so the base FindParameters produces a CustomFindParameters instance.
 */
namespace CytaNo.Components.Beacon.Android
{
    public class CustomFindParameters: FindParameters
    {
        protected override FindParameters CreateInstance()
        {
            return new CustomFindParameters();
        }
    }
}
