/*
 * Contract for mapping an id to its public key bytes, and a public key back to a principal id.
 */
namespace MinoTia.ClinicalNotes.Common.Interfaces
{
    public interface IKeyProviderService
    {
        byte[] GetPublicKey(string id);

        string GetPrincipalID(byte[] publicKey);
    }
}
