using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Each test starts the engine afresh and loads main through the example's host.</summary>
	public abstract class GameTest
	{
		protected readonly StringWriter output = new StringWriter();
		protected readonly Host host;

		protected GameTest()
		{
			Engine.Reset();
			host = new Host(output);
		}

		protected static Transform At(string path) { return SceneKit.Find(path); }
		protected static T At<T>(string path) where T : class { return SceneKit.Find(path).GetComponent<T>(); }
	}
}
