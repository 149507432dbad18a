// Stand-in for the outline effect, which comes from outside this project: `enabled` turns the
// outline on and off; nothing is drawn.
using UnityEngine;

public class Outline : MonoBehaviour
{
}
