/*
 * Declares two callbacks, each receiving an integer result, one for external-storage permission
 * and one for coarse-location permission.
 */
namespace AppodealAds.Unity.Common
{
    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }
}
