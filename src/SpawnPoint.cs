/*
 * Marks a spawn location: it snaps its height to -0.6, exposes its position and draws gizmo icons,
 * with a different icon when selected.
 */
using UnityEngine;

/// <summary>
/// Start also runs in the editor, so the height snap applies while editing.
/// </summary>
[ExecuteInEditMode]
public class SpawnPoint : MonoBehaviour
{
    void Start()
    {
		transform.position = new Vector3(transform.position.x, -0.6f, transform.position.z);
    }

    public Vector3 CurrentPosition
    {
        get
        {
            return this.transform.position;
        }
    }

    public virtual void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "Spawnpoint/SpawnPoint.png");
    }

    public virtual void OnDrawGizmosSelected()
    {
        Gizmos.DrawIcon(transform.position, "Spawnpoint/SpawnPointChosen.png");
    }
}
