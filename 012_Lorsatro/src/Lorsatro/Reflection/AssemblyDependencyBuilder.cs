using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Lorsatro.Reflection
{
	/// <summary>
	/// Orders the local dependencies of an assembly: only files that sit in the target assembly's
	/// own directory are considered.
	/// </summary>
	public class AssemblyDependencyBuilder
	{
		/// <summary>
		/// Returns an empty list for a null, empty or missing path. Otherwise the deepest level
		/// comes first and the target itself comes last, because levels are pushed from 0 upward
		/// and then popped.
		/// </summary>
		public List<string> GetDependencies(string targetAssemblyPath)
		{
			if (string.IsNullOrEmpty(targetAssemblyPath) || !File.Exists(targetAssemblyPath))
			{
				return new List<string>();
			}

			var references = BuildReferenceTree(targetAssemblyPath);

			var level = 0;
			var orderedFiles = new Stack<string>();

			// while there are references to be processed...
			while (references.Count > 0)
			{
				// Takes the first remaining reference at the current level. When there is none,
				// the level goes up. Levels are finite, so the loop ends.
				var index = -1;
				for (int i = 0; i < references.Count; i++)
				{
					var reference = references[i];
					// try to pick a reference at the current level
					if (reference.Level == level)
					{
						index = i;
						break;
					}
				}

				if (index >= 0)
				{
					// if there is a reference, process it
					orderedFiles.Push(references[index].FilePath);
					references.RemoveAt(index);
				}
				else
				{
					// if all references have been processed at the current level, go to the next level
					level++;
				}
			}

			var result = new List<string>();
			while (orderedFiles.Count > 0)
			{
				result.Add(orderedFiles.Pop());
			}

			return result;
		}

		private class ReferenceInfo
		{
			public readonly string FilePath;
			public readonly int Level;

			public ReferenceInfo(string rootPath, AssemblyName assemblyName, int level)
			{
				// Resolves each reference by its simple name inside the root directory. References
				// found elsewhere fail the File.Exists test and are dropped.
				FilePath = Path.Combine(rootPath, Path.GetFileName(assemblyName.Name));
				
				if (!Path.GetExtension(FilePath).Equals(".dll", StringComparison.CurrentCultureIgnoreCase))
				{
					FilePath += ".dll";
				}

				Level = level;
			}

			public ReferenceInfo(string filePath, int level)
			{
				FilePath = filePath;
				Level = level;
			}
		}

		/// <summary>
		/// Répertorie les assemblys recensés dans l'assembly spécifié !
		/// </summary>
		/// <param name="targetAssemblyPath">L'assembly à inspecter !</param>
		/// <returns>Les assemblys recensés dans l'assembly spécifié !</returns>
		private IList<ReferenceInfo> BuildReferenceTree(string targetAssemblyPath)
		{
			var allReferencedAssemblies = new List<string>();
			// create the references list !
			var references = new List<ReferenceInfo>();

			// create a stack to process internally !
			var referencesToProcess = new Stack<ReferenceInfo>();

			var rootReferencedAssemblies = Path.GetDirectoryName(targetAssemblyPath);

			// push the root assembly to the stack to process !
			referencesToProcess.Push(new ReferenceInfo(targetAssemblyPath, 0));

			// The first visit wins. Because traversal is depth-first, an assembly keeps the level
			// of the path that reached it first, even if another path would give it a smaller
			// level.
			while (referencesToProcess.Count > 0)
			{
				// get the last reference pushed
				var currentReferenceInfo = referencesToProcess.Pop();

				// test if file exists
				if (!File.Exists(currentReferenceInfo.FilePath) ||
				    allReferencedAssemblies.Contains(currentReferenceInfo.FilePath))
				{
					continue;
				}

				// we always add first (ascending order)
				allReferencedAssemblies.Add(currentReferenceInfo.FilePath);
				references.Add(currentReferenceInfo);
				
				// get the current assembly
				var currentAssembly = Assembly.ReflectionOnlyLoadFrom(currentReferenceInfo.FilePath);

				// get all referenced assemblys by the current iteration assembly !
				var referencedAssemblies = currentAssembly.GetReferencedAssemblies();

				// push references onto the stack (in reverse order so they are processed in forward order)
				for (int i = referencedAssemblies.Length - 1; i >= 0; i--)
				{
					// Children are one level deeper than the assembly that references them.
					referencesToProcess.Push(new ReferenceInfo(rootReferencedAssemblies, referencedAssemblies[i], currentReferenceInfo.Level + 1));
				}
			}

			return references;
		}
	}
}
