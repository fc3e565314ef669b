/*
 * Keeps the text asset bundle handed over by the bundle loader, and serves text assets from it and
 * default profile textures from Resources. SetBundleResource keeps only the bundle under the
 * "text_asset" key, in a static field. GetTextAsset therefore works for every caller once any
 * Resource instance has been bound; before that it logs and returns null.
 */
using UnityEngine;

namespace Pritevio.Obbevo
{
    // 번들과 각 컴포넌트의 의존성을 분리하기 위한 모듈 클래스
    public class Resource : IBindingBundleResource
    {
        /// <summary>
        /// Static, so a later SetBundleResource call that has a text entry replaces it for all
        /// callers, and a call without one keeps the old bundle.
        /// </summary>
        private static AssetBundle textAssetBundle;

        public Resource()
        {
        }
        
        public void SetBundleResource( System.Collections.Generic.Dictionary<string, AssetBundle> bundles )
        {
            foreach ( System.Collections.Generic.KeyValuePair<string, AssetBundle> item in bundles )
            {
                switch ( item.Key )
                {
                    case ResID.TEXT: textAssetBundle = item.Value; break;
                }
            }
        }

        public static TextAsset GetTextAsset( string textAssetName )
        {
            TextAsset textAsset = null;

            if ( textAssetBundle != null )
            {
                textAsset = textAssetBundle.Load( textAssetName, typeof( TextAsset ) ) as TextAsset;
                if ( textAsset == null )
                {
                    PDebug.Log( "[ERROR!!!] not find text asset - " + textAssetName );
                }
            }
            else
            {
                PDebug.Log( "[ERROR!!!] asset bundle file is null." );
            }

            return textAsset;
        }

        /// <summary>
        /// The matching profile's position picks the texture, so index 2 loads "profile_img03". An
        /// unmatched pid, or no profile data, loads "profile_img01".
        /// </summary>
        public static Texture GetProfileDefaultTex( string pid = null )
        {
            ProfileData[] profileData = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();

            if ( profileData != null )
            {
                for ( int i = 0; i < profileData.Length; i++ )
                {
                    if ( profileData[i].pf_id == pid )
                    {
                        return Resources.Load( "Texture/Main/profile_img0" + ( i + 1 ) ) as Texture;
                    }
                }
            }
            Debug.Log( "check" );
            return Resources.Load( "Texture/Main/profile_img01" ) as Texture;
        }

        public struct ResID
        {
            public const string TEXT = "text_asset";
        }
    }
}
