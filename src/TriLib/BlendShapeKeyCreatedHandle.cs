/*
 * Callback that receives a mesh, a blend shape name and that shape's vertex, normal and tangent
 * arrays.
 */
using UnityEngine;

namespace TriLib
{
	public delegate void BlendShapeKeyCreatedHandle(Mesh mesh, string name, Vector3[] vertices, Vector3[] normals, Vector4[] tangents, Vector4[] biTangents);
}
