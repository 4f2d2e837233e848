/*
 * Event types that EntityManager passes to its subscribers. EclipsePhaseChange is the one that
 * carries data: the new moon phase.
 */
namespace MorayGameJam;

public interface EntityEventSubscriber {
	void EntityEvent(EntityEvent _event);
	int GetUniqueID();
}

public class EntityEvent {
}

public class EclipsePhaseChange : EntityEvent {
	public EclipsePhase phase;

	public EclipsePhaseChange(EclipsePhase phase) {
		this.phase = phase;
	}
}

public class EscapeOpen : EntityEvent {
}

public class PlayerEscape : EntityEvent {
}

public class WorldDoom : EntityEvent {
}

/// <summary>
/// New is the first member, so a phase field that was never set reads as New.
/// </summary>
public enum EclipsePhase { New, Half, Full }
