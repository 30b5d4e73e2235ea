using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;
using System.Xml.Xsl;

namespace Lorsatro.Xml.Xsl
{
	/// <summary>
	/// Compile des fichiers XSL sous forme d'assemblage
	/// </summary>
	public class XslCompiler
	{
		/// <summary>
		/// Instancie un nouvel objet XslCompiler !
		/// </summary>
		public XslCompiler()
		{
			// By default the saved image targets I386.
			TargetProcessor = ImageFileMachine.I386;

			// create default settings !
			XsltSettings = new XsltSettings(true, true);

			// allow to access to default resource using default network credentials
			var xmlResolver = new XmlUrlResolver();
			// Imports, includes and document() URIs are fetched with the current process's default
			// network credentials.
			xmlResolver.Credentials = CredentialCache.DefaultCredentials;
			XmlResolver = xmlResolver;

			// initialize compiler errors
			Errors = new CompilerErrorCollection();
		}

		/// <summary>
		/// Erreurs de compilation lors de la compilation de la feuille de style !
		/// </summary>
		public CompilerErrorCollection Errors { get; private set; }

		/// <summary>
		/// Processeur ciblé par l'assemblage compilé !
		/// </summary>
		public ImageFileMachine TargetProcessor { get; set; }

		/// <summary>
		/// Resolver utilisé dans la compilation du fichier XSL !
		/// </summary>
		public XmlResolver XmlResolver { get; set; }

		/// <summary>
		/// Paramètres utilisés pour réaliser la transformation XSLT et donc la compilation du fichier XSL !
		/// </summary>
		public XsltSettings XsltSettings { get; private set; }

		/// <summary>
		/// Compile le contenu de la feuille de style XSL dans assemblageCible avec le nom de classe spécifié
		/// </summary>
		/// <param name="xslStream">Flux vers feuille de style source en tant que XSL !</param>
		/// <param name="assemblyPath">Chemin de l'assembly à générer !</param>
		/// <param name="className">Nom de la classe cible dans l'assembly généré</param>
		/// <returns>
		/// Retourne vrai si la compilation est achevée, sinon faux !
		/// </returns>
		public bool Compile(Stream xslStream, string assemblyPath, string className)
		{
			// Any failure, including one from Save, is wrapped in XslCompilerException. A false
			// result means only that the stylesheet had errors, and those are listed in Errors.
			try
			{
				// assemblyPath is passed by ref so the normalized path comes back. Save only needs
				// the file name because the directory was fixed when the dynamic assembly was
				// defined.
				var done = InternalCompile(xslStream, ref assemblyPath, className, null);

				if (done)
				{
					var assemblyName = Path.GetFileName(assemblyPath);

					// write the assembly to disk
					_assemblyBuilder.Save(assemblyName, PortableExecutableKinds.ILOnly, TargetProcessor);
				}

				return done;
			}
			catch (Exception ex)
			{
				throw new XslCompilerException("Erreur lors de la compilation (voir exception interne) !", ex);
			}
		}

		/// <summary>
		/// Ouvre le fichier et appelle Compile avec le flux ouvert
		/// </summary>
		/// <param name="xslFilePath">Emplacement vers la feuille de style source en tant que XSL !</param>
		/// <param name="assemblyPath">Chemin de l'assembly à générer !</param>
		/// <param name="className">Nom de la classe cible dans l'assembly généré</param>
		/// <returns>
		/// Retourne vrai si la compilation est achevée, sinon faux !
		/// </returns>
		public bool CompileFile(string xslFilePath, string assemblyPath, string className)
		{
			Stream xslStream;

			// FileMode.Open requires an existing file. Open failures are wrapped separately from
			// compile failures.
			try
			{
				// Open the file as a stream
				xslStream = File.Open(xslFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			catch (Exception ex)
			{
				throw new XslCompilerException($"Erreur lors de l'ouverture du fichier {xslFilePath} (voir exception interne) !", ex);
			}

			try
			{
				// Read the file into the compiler
				return Compile(xslStream, assemblyPath, className);
			}
			finally
			{
				// Runs even when Compile throws, so the file handle is always released.
				xslStream.Close();
				xslStream.Dispose();
			}
		}

		/// <summary>
		/// Holds the builder from the latest compile, and Compile saves whatever is here. Run one
		/// compile at a time per instance.
		/// </summary>
		private AssemblyBuilder _assemblyBuilder;

		/// <summary>
		/// Normalise le chemin vers l'assemblage en le mettant en chemin absolu si nécessaire !
		/// </summary>
		/// 
		/// <param name="assemblyPath">Chemin de l'assemblage à construire !</param>
		/// 
		/// <returns>Le chemin normalisé vers l'assemblage à construire !</returns>
		private static string NormalizeAssemblyPath(string assemblyPath)
		{
			// if file has no extension, assume it is an assembly
			if (string.IsNullOrEmpty(Path.GetExtension(assemblyPath)))
			{
				// Only a path with no extension gets ".dll": "out" becomes "out.dll", while
				// "out.xsl" keeps its extension.
				assemblyPath += ".dll";
			}

			// if the filename has no root,
			// the directory of the calling assembly is prepended to it

			// check if path exists
			var rootPath = Path.GetPathRoot(assemblyPath);

			// A rooted path, such as "C:\out\x.dll", is kept as it is. A relative one is combined
			// with the directory of the assembly returned by GetCallingAssembly.
			return !string.IsNullOrEmpty(rootPath)
				? assemblyPath
				: Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), assemblyPath);
		}

		private ModuleBuilder CreateModuleBuilder(string assemblyPath)
		{
			// The assembly name and the module file name are both the bare file name, for example
			// "x.dll". Save access means the assembly can be written to disk but not run here.
			var dirname = Path.GetDirectoryName(assemblyPath);
			var assemblyName = Path.GetFileName(assemblyPath);

			// Create an assembly name for the dir
			var assemblyNameDefinition = new AssemblyName(assemblyName);

			// Create an assembly for the directory
			_assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyNameDefinition, AssemblyBuilderAccess.Save, dirname);

			// Create a module builder for the Stylesheet
			return _assemblyBuilder.DefineDynamicModule(assemblyName, assemblyName, false);
		}

		/// <summary>
		/// Compile la feuille de style XSL dans assemblageCible avec le nom de classe spécifié
		/// </summary>
		/// 
		/// <param name="xslStream">Flux vers la feuille de style Xsl à compiler !</param>
		/// <param name="assemblyPath">Chemin de l'assemblage à générer !</param>
		/// <param name="className">Nom de la classe (sans le nom de l'espace de nom) !</param>
		/// 
		/// <returns>Retourne vrai si la compilation est achevée avec succès, sinon faux !</returns>
		private bool InternalCompile(Stream xslStream, ref string assemblyPath, string className, ModuleBuilder builder)
		{
			// Normalize the target assembly path !
			assemblyPath = NormalizeAssemblyPath(assemblyPath);


			// Compile always passes null, so every call gets a fresh dynamic assembly.
			if (builder == null)
				builder = CreateModuleBuilder(assemblyPath);

			// className is used as the full type name; a name without a namespace yields a global
			// type. Abstract with Sealed gives the static-class shape that CompileToType fills.
			var className2 = className;

			// Build a type in the module builders module
			var typeBuilder = builder.DefineType(className2, TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed | TypeAttributes.BeforeFieldInit);

			// Compile the stylesheet to the type builder
			using (var xmlReader = XmlReader.Create(xslStream))
			{
				// Errors is replaced on every compile, so earlier errors are lost. Script blocks
				// go to a separate assembly, for example "C:\out\x.dll.script.dll".
				Errors = XslCompiledTransform.CompileToType(xmlReader, XsltSettings, XmlResolver, false, typeBuilder, assemblyPath + ".script.dll");

				// if there are no compile errors, return ok !
				return !Errors.HasErrors;
			}
		}
	}
}
