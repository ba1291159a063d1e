/*
 * Serializable holder for a signing mode flag and provisioning profile strings, for Unity to
 * store.
 */
using UnityEngine;

namespace Daltara.Stickers
{
    [System.Serializable]	
    public class SigningSettings
    {
        public bool AutomaticSigning;
        public string ProvisioningProfile;
        public string ProvisioningProfileSpecifier;
    }
}
