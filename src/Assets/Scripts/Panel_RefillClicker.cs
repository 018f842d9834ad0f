using UnityEngine;

/// <summary>
/// Declares nothing of its own. UI_Manager opens it through the inherited Abrir.
/// </summary>
public class Panel_RefillClicker : Panel_Script {
}
