/*
 * Callback that receives a created avatar together with an animator.
 */
using UnityEngine;

namespace TriLib
{
	public delegate void AvatarCreatedHandle(Avatar avatar, Animator animator);
}
