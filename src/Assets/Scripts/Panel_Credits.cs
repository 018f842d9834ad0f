/*
 * Credits pop-up with no behaviour beyond its Panel_Script base.
 */
using UnityEngine;

public class Panel_Credits : Panel_Script {
}
