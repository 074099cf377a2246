// Stand-in for the RootMotion FinalIK library (RootMotion.FinalIK): the hand poser and biped IK
// components hold the weights the game sets; no pose is solved.
using UnityEngine;

namespace RootMotion.FinalIK
{
	public class HandPoser : MonoBehaviour
	{
		public float weight = 1;
		public Transform poseRoot;
	}

	public class IKSolverLimb
	{
		public float IKPositionWeight = 1;
	}

	public class IKSolverPelvis
	{
		public float positionWeight = 1;
	}

	public class BipedIKSolvers
	{
		public IKSolverLimb leftHand = new IKSolverLimb(), rightHand = new IKSolverLimb();
		public IKSolverPelvis pelvis = new IKSolverPelvis();
	}

	public class BipedIK : MonoBehaviour
	{
		public BipedIKSolvers solvers = new BipedIKSolvers();
	}
}
