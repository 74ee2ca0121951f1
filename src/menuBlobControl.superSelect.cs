/*
 * Shifts the blob's target 2.5 left for subType 0, otherwise right.
 */
using UnityEngine;

public partial class menuBlobControl
{
	void superSelectMove()
	{
		if (subType == 0) posTarget.x -= 2.5f;
		else posTarget.x += 2.5f;
	}
}
