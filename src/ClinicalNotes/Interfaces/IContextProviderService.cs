/*
 * Contract for a service that supplies a DMContext through a read-only property.
 */
using MinoTia.DocumentManagement;

namespace MinoTia.ClinicalNotes.Interfaces
{
    public interface IContextProviderService
    {
        DMContext Context { get;}
    }
}
