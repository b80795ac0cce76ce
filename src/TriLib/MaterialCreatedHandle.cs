/*
 * Callback that receives each created material, its index, and whether it was overridden.
 */
using UnityEngine;

namespace TriLib
{
	public delegate void MaterialCreatedHandle(uint materialIndex, bool isOverriden, Material material);
}
