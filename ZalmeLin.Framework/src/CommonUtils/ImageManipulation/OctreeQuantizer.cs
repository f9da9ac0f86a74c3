using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace ZalmeLin.Framework.CommonUtils.ImageManipulation
{
	/// <summary>
	/// Builds the palette from the image's own colours: the colours go into a tree of up to
	/// <c>maxColorBits</c> levels (one level for each bit of red, green and blue), and the
	/// deepest branches are merged into their average colour until no more than
	/// <c>maxColors</c> remain. Fully transparent pixels take the palette entry after the colours.
	/// </summary>
	public class OctreeQuantizer : Quantizer
	{
		#region Node

		private class Node
		{
			public bool IsLeaf;
			public int PixelCount;
			public int Red;
			public int Green;
			public int Blue;
			public Node[] Children = new Node[8];
			public byte PaletteIndex;
		}

		#endregion

		private int maxColors;
		private int maxColorBits;
		private Node root = new Node();
		private int leafCount = 0;
		private ArrayList[] reducibleNodes;
		private ArrayList paletteColors = new ArrayList();

		/// <param name="maxColors">the colours of the palette, up to 255.</param>
		/// <param name="maxColorBits">the bits of each colour component that count, 1 to 8.</param>
		public OctreeQuantizer(int maxColors, int maxColorBits) : base(false)
		{
			this.maxColors = Math.Max(1, Math.Min(255, maxColors));
			this.maxColorBits = Math.Max(1, Math.Min(8, maxColorBits));
			reducibleNodes = new ArrayList[this.maxColorBits];
			for (int i = 0; i < reducibleNodes.Length; i++)
				reducibleNodes[i] = new ArrayList();
		}

		private static int ChildIndex(int red, int green, int blue, int level)
		{
			int shift = 7 - level;
			return ((red >> shift) & 1) << 2 | ((green >> shift) & 1) << 1 | ((blue >> shift) & 1);
		}

		protected override unsafe void InitialQuantizePixel(Color32* pixel)
		{
			if (pixel->Alpha == 0)
				return;
			Node node = root;
			for (int level = 0; !node.IsLeaf; level++)
			{
				int index = ChildIndex(pixel->Red, pixel->Green, pixel->Blue, level);
				if (node.Children[index] == null)
				{
					Node child = new Node();
					if (level + 1 == maxColorBits)
					{
						child.IsLeaf = true;
						leafCount++;
					}
					else
					{
						reducibleNodes[level + 1].Add(child);
					}
					node.Children[index] = child;
				}
				node = node.Children[index];
			}
			node.PixelCount++;
			node.Red += pixel->Red;
			node.Green += pixel->Green;
			node.Blue += pixel->Blue;
			while (leafCount > maxColors)
				Reduce();
		}

		private void Reduce()
		{
			// The deepest node that can be reduced has leaves only as children.
			int level = reducibleNodes.Length - 1;
			while (level > 0 && reducibleNodes[level].Count == 0)
				level--;
			ArrayList nodes = reducibleNodes[level];
			Node node = level == 0 ? root : (Node)nodes[nodes.Count - 1];
			if (level > 0)
				nodes.RemoveAt(nodes.Count - 1);
			int children = 0;
			for (int i = 0; i < node.Children.Length; i++)
			{
				Node child = node.Children[i];
				if (child == null)
					continue;
				MergeInto(node, child);
				node.Children[i] = null;
				children++;
			}
			node.IsLeaf = true;
			leafCount += 1 - children;
		}

		private static void MergeInto(Node node, Node child)
		{
			node.PixelCount += child.PixelCount;
			node.Red += child.Red;
			node.Green += child.Green;
			node.Blue += child.Blue;
		}

		private void BuildPalette(Node node)
		{
			if (node.IsLeaf)
			{
				node.PaletteIndex = (byte)paletteColors.Count;
				int count = Math.Max(1, node.PixelCount);
				paletteColors.Add(Color.FromArgb(node.Red / count, node.Green / count, node.Blue / count));
				return;
			}
			foreach (Node child in node.Children)
			{
				if (child != null)
					BuildPalette(child);
			}
		}

		protected override ColorPalette GetPalette(ColorPalette palette)
		{
			paletteColors.Clear();
			if (root.PixelCount > 0 || HasChildren(root))
				BuildPalette(root);
			for (int index = 0; index < palette.Entries.Length; index++)
			{
				palette.Entries[index] = index < paletteColors.Count ? (Color)paletteColors[index] : Color.FromArgb(0, 0, 0, 0);
			}
			return palette;
		}

		private static bool HasChildren(Node node)
		{
			foreach (Node child in node.Children)
			{
				if (child != null)
					return true;
			}
			return false;
		}

		protected override unsafe byte QuantizePixel(Color32* pixel)
		{
			if (pixel->Alpha == 0 || paletteColors.Count == 0)
				return (byte)Math.Min(255, paletteColors.Count);
			Node node = root;
			for (int level = 0; !node.IsLeaf; level++)
			{
				Node child = node.Children[ChildIndex(pixel->Red, pixel->Green, pixel->Blue, level)];
				if (child == null)
					break;
				node = child;
			}
			while (!node.IsLeaf)
			{
				Node child = null;
				foreach (Node candidate in node.Children)
				{
					if (candidate != null)
					{
						child = candidate;
						break;
					}
				}
				node = child;
			}
			return node.PaletteIndex;
		}
	}
}
