/*
 * Moves a NavMeshAgent by a mode picked with keys 1 to 3: hold its own spot, walk to lineTarget,
 * or walk to manTarget. Mode 4 instead snaps it onto manTarget each frame. The Move or Stay
 * animation follows the agent's speed.
 */
using UnityEngine;

namespace Level2 {
	public class follow1 : MonoBehaviour {
        private UnityEngine.AI.NavMeshAgent nma;
        public GameObject lineTarget;
        public GameObject manTarget;
        public GameObject holdTarget;
		public GameObject seldMesh;
        public int mode;
        private Animator ani;
        // Use this for initialization
        void Start() {
            nma = GetComponent<UnityEngine.AI.NavMeshAgent>();
            ani = GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update() {
            // Keys only pick modes 0 to 2, so mode 4 must be set from outside; while it holds, the
            // keys are ignored.
            if (mode != 4)
            {
                if (Input.GetKeyDown(KeyCode.Alpha1))
					mode = 0;
                if (Input.GetKeyDown(KeyCode.Alpha2))
					mode = 1;
                if (Input.GetKeyDown(KeyCode.Alpha3))
					mode = 2;
                if (mode == 0)
                    nma.destination = this.transform.position;
                if (mode == 1)
                    nma.destination = lineTarget.transform.position;
                if (mode == 2)
                    nma.destination = manTarget.transform.position;
            }
            else
            {
                transform.position = manTarget.transform.position;
            }
            // Speeds at or below 0.1 count as standing.
            if (Vector3.Magnitude(nma.velocity) > 0.1f)
            {
                ani.Play("Move");
            }
            else
            {
                ani.Play("Stay");
            }
        }

		/// <summary>
		/// Hands the hit on to the RedAttacked component on seldMesh.
		/// </summary>
		public void attacked(){
			seldMesh.GetComponent<RedAttacked> ().attcked ();
		}
		



	}
}
