using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp;
using SE.Controls.DependencyWalker;
using SE.Controls.ObjectBrowser;
using SE.Controls.ObjectBrowser.Views.Type;
using SE.Controls.RichText;
using Xunit;

namespace SE.Tests
{
	// The components that no window hosts yet, used through their public calls inside a plain form.
	public class MiscTests : IDisposable
	{
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-misc-" + Guid.NewGuid().ToString("N"));
		private readonly Form m_oForm = new Form();

		public MiscTests()
		{
			Directory.CreateDirectory(m_strRoot);
		}

		public void Dispose()
		{
			m_oForm.Dispose();
			Directory.Delete(m_strRoot, true);
		}

		private T Host<T>(T oControl) where T : Control
		{
			oControl.Dock = DockStyle.Fill;
			m_oForm.Controls.Add(oControl);
			m_oForm.Show();
			Application.DoEvents();
			return oControl;
		}

		private string Compile(string strName, string strSource, params string[] arReferences)
		{
			CompilerParameters oParameters = new CompilerParameters(arReferences, Path.Combine(m_strRoot, strName + ".dll"));
			CompilerResults oResults = new CSharpCodeProvider().CompileAssemblyFromSource(oParameters, strSource);
			Assert.Empty(oResults.Errors);
			return oParameters.OutputAssembly;
		}

		private static IEnumerable<T> All<T>(Control oRoot) where T : Control
		{
			foreach (Control oChild in oRoot.Controls)
			{
				if (oChild is T) yield return (T)oChild;
				foreach (T oFound in All<T>(oChild)) yield return oFound;
			}
		}

		private static TreeNode Node(TreeNodeCollection oNodes, params string[] arPath)
		{
			TreeNode oNode = oNodes.Cast<TreeNode>().Single(n => n.Text == arPath[0]);
			return arPath.Length == 1 ? oNode : Node(oNode.Nodes, arPath.Skip(1).ToArray());
		}

		[Fact]
		public void ObjectBrowserListsNamespacesAndTypesAndShowsAMethodSignature()
		{
			string strPath = Compile("Shapes", "namespace Shapes { public class Circle { public double Area(double radius) { return radius; } } }" +
				"namespace Shapes.Colors { public enum Tone { Light, Dark } }");
			ObjectBrowser oBrowser = Host(new ObjectBrowser());

			oBrowser.AddAssembly(strPath);

			TreeView oStructure = (TreeView)oBrowser.Controls.Find("viewStructure1", true).Single();
			TreeNode oAssembly = Node(oStructure.Nodes, "Shapes");
			Assert.Equal(new[] { "Shapes", "Shapes.Colors" }, oAssembly.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));
			Assert.NotNull(Node(oAssembly.Nodes, "Shapes.Colors", "Enums", "Tone"));

			oStructure.SelectedNode = Node(oAssembly.Nodes, "Shapes", "Classes", "Circle");
			ViewTypeMethods oMembers = All<ViewTypeMethods>(oBrowser).Single();
			oMembers.SelectedNode = Node(oMembers.Nodes, "Circle", "Methods", "Area (Double radius)");

			Assert.Equal("public Double Area (Double radius)", All<ViewMethodInfo>(oBrowser).Single().Text);
		}

		[Fact]
		public void DependencyWalkerShowsTheAssemblyAReferencesBesideIt()
		{
			string strB = Compile("B", "public class B { }");
			string strA = Compile("A", "public class A : B { }", strB);
			DependencyWalker oWalker = Host(new DependencyWalker());

			Assert.True(oWalker.AddFile(strA));

			TreeView oTree = All<ViewDependencies>(oWalker).Single();
			TreeNode oB = Node(oTree.Nodes, "A", "B");
			Assert.Equal(1, oB.ImageIndex);
		}
	
		[Fact]
		public void RichTextShowsTheTextOfAnXmlFileAndOfAFileWithNoExtension()
		{
			string strPath = Path.Combine(m_strRoot, "Notes.xml");
			File.WriteAllText(strPath, "<notes><note id=\"1\">Buy milk</note></notes>");
			RichText oRichText = Host(new RichText());

			Assert.True(oRichText.FromFile(strPath, RichText.c_nTypeUnknown));

			Assert.Contains("<note id=\"1\">Buy milk</note>", oRichText.RichTextBox.Text);

			string strReadme = Path.Combine(m_strRoot, "notes");
			File.WriteAllText(strReadme, "Read me first");
			Assert.True(oRichText.FromFile(strReadme, RichText.c_nTypeUnknown));
			Assert.Equal("Read me first", oRichText.RichTextBox.Text);
		}
	}
}
