/*
 * Keeps subscribers in a dictionary keyed by their GetUniqueID and hands each sent event to every
 * one of them in turn. Adding a subscriber whose ID is already present replaces the earlier one.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MorayGameJam;

public class EntityManager : MonoBehaviour {
	private Dictionary<int, EntityEventSubscriber> subscribers = new Dictionary<int, EntityEventSubscriber>();

	public void AddSubscriber(EntityEventSubscriber subscriber) {
		subscribers[subscriber.GetUniqueID()] = subscriber;
	}

	public void RemoveSubscriber(EntityEventSubscriber subscriber) {
		// Removing a subscriber whose ID is not present does nothing.
		subscribers.Remove(subscriber.GetUniqueID());
	}

	public void SendEvent(EntityEvent _event) {
		foreach (EntityEventSubscriber subscriber in subscribers.Values) {
			subscriber.EntityEvent(_event);
		}
	}
}
