/*
 * Serializable wrapper that holds a GameObject array as one field value.
 */
using System;
using UnityEngine;
namespace Lanravex.Data.Core {
	
[Serializable]
public class GameObjects {
	
	public GameObject[] values;
}

}
