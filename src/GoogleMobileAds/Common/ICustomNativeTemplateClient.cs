/*
 * Contract for a loaded custom native template ad: read its template id and its named text and
 * image assets, and report clicks and impressions.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// ICustomNativeTemplateClient interface.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();
   
        string GetText(string key);
    
        void PerformClick(string assetName);
    
        void RecordImpression();
    }
}
