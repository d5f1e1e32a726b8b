/*
 * End-point marker that adds nothing to the InstanceMark base.
 */
using UnityEngine;

public class EndPointMark : InstanceMark {

}
