/*
 * Inspector-serializable tagged value: Type selects which one of the typed fields Value() returns,
 * boxed as object, and all the other fields are ignored.
 */
using UnityEngine;
using System;

namespace Assets.Scripts.Localizer
{
	public enum SerializeType
	{
		Boolean, Color, Curve, Enum, Float, Int, Object, String, Vector2, Vector3, Vector4
	}

	[Serializable]
	public class SerializableValue
	{
		public bool BooleanValue;
		public float FloatValue;
		public int IntValue;
		public string StringValue;
		public Color ColorValue;
		public Vector2 Vector2Value;
		public Vector3 Vector3Vaulue;
		public Vector4 Vector4Value;
		public Enum EnumValue;

		public AnimationCurve CurveValue;
		public UnityEngine.Object ObjectValue;

		/// <summary>
		/// Discriminator read by Value(). It must match the field that was actually filled in.
		/// </summary>
		public SerializeType Type;

        /// <summary>
        /// Value types are boxed. For example, Type Int with IntValue 5 returns a boxed int 5.
        /// </summary>
        public object Value()
		{
			switch(Type)
			{
			case SerializeType.Boolean:
				return BooleanValue;
			case SerializeType.Color:
				return ColorValue;
			case SerializeType.Curve:
				return CurveValue;
			case SerializeType.Enum:
				return EnumValue;
			case SerializeType.Float:
				return FloatValue;
			case SerializeType.Int:
				return IntValue;
			case SerializeType.Object:
				return ObjectValue;
			case SerializeType.String:
				return StringValue;
			case SerializeType.Vector2:
				return Vector2Value;
			case SerializeType.Vector3:
				return Vector3Vaulue;
			case SerializeType.Vector4:
				return Vector4Value;
			}

			// Reached only for a Type value outside the enum's declared members, such as an
			// out-of-range cast.
			return null;
		}
	}
}
