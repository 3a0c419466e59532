/*
 * Declares two event-system handler interfaces, each with a parameterless HasChanged callback,
 * inside the UnityEngine.EventSystems namespace.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public interface IHasChanged : IEventSystemHandler
	{
		void HasChanged(); 
	}

	public interface SlotIHasChanged : IEventSystemHandler
	{
		void HasChanged();
	}
}
