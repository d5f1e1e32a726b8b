/*
 * Declares an empty handler class with an empty constructor and no handlers.
 */
using UnityEngine;

public class AamacrosGCHandler
{
	public AamacrosGCHandler()
	{

	}
}
