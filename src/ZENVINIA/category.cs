/*
 * A serializable value holding two string fields, id and name.
 */
using System;
using UnityEngine;

namespace ZENVINIA
{
	[Serializable]
	public struct category
	{
		public string id, name;
	}
}
