using UnityEngine;

namespace Advanced{
	/// <summary>
	/// Класс содержит информацию по искомому объекту
	/// </summary>
	public class HiddenObjectInfo  {

		public Vector3 stagePos;

		public GameObject referenceObject;

		public Sprite boardIcon;
	}
}
