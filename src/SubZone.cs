/*
 * Pairs a name and file name with a position that starts at 0 and a target that starts at 60.
 */
namespace Aces_Wild_Proto {
	class SubZone {
		public string name;
		public string fileName;
		public float position;
		public float targetPosition = 60;

		public void SetTargetPosition(float _value) {
			this.targetPosition = _value;
		}
		public void SetPosition(float _value) {
			this.position = _value;
		}
	}
}
