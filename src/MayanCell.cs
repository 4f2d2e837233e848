/*
 * MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace MorayGameJam;

public class MayanCell : MonoBehaviour {
}
