/*
 * Empty class implementing INotDesignTime; it adds no members or state of its own.
 */
using System.ComponentModel.Design;

namespace MinoTia.ClinicalNotes.Common.Interfaces
{
	public class NotDesignTime : INotDesignTime
    {
        public NotDesignTime() { }
    }
}
