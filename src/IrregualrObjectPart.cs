/*
 * Passes click, press and drag-end events from a child collider up to the IrregularObject above it
 * by SendMessage, and in the editor draws that collider as a translucent green box.
 */
using UnityEngine;

public class IrregualrObjectPart : MonoBehaviour {

    public IrregularObject parent;

	
   private void OnMouseClickEvent()
    {
        if (parent != null)
        {
            parent.SendMessage("OnClick");
        }
    }

   private void OnPressEvent(bool tf)
   {
       // Game speed is reset to 1 before the press is passed on, even when no parent is set.
       Main.SetGameSpeed(1f);

       if (parent != null)
       {
           parent.SendMessage("OnPressEvent", tf);
       }
   }

   private void OnDragEndEvent()
    {
        if (parent != null)
        {
            parent.SendMessage("OnDragEndEvent");
        }
    }
    
    void OnDrawGizmos()
    {
        BoxCollider collider = GetComponent<BoxCollider>();
        parent = GetComponentInParent<IrregularObject>();

        if (collider != null)
        {
            Gizmos.color = new Color(0,1,0,0.3f);
            Matrix4x4 cubeTransform = new Matrix4x4();
            // Only the Z rotation is kept in the gizmo matrix.
            cubeTransform.SetTRS(transform.position, Quaternion.Euler(0f, 0f, transform.localRotation.eulerAngles.z), transform.lossyScale);
            Gizmos.matrix = cubeTransform;
            Gizmos.DrawWireCube(collider.center,collider.size);
        }
    }
}
