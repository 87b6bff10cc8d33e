// Stand-in for the diagram framework's document object model (Nevron.Nov.Dom): nodes with
// schemas and property slots, visuals with bounds in their parent, hit testing and the mapping of
// screen points through the control that hosts the root visual.
using System;
using System.Collections.Generic;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.Dom
{
	public class NSchema
	{
		public readonly Type Type;
		NSchema(Type type) { Type = type; }

		/// <summary>The schema of a type; the stand-in matches nodes by type, so the base schema is not kept.</summary>
		public static NSchema Create(Type type, NSchema baseSchema) { return new NSchema(type); }

		public NProperty AddSlot(string name, NDomType type, object defaultValue) { return new NProperty(name, defaultValue); }
	}

	public class NProperty
	{
		public readonly string Name;
		public readonly object DefaultValue;

		internal NProperty(string name, object defaultValue) { Name = name; DefaultValue = defaultValue; }
	}

	public class NDomType
	{
		public static readonly NDomType NRectangle = new NDomType();
		public static readonly NDomType Boolean = new NDomType();
	}

	public class NNode
	{
		public static readonly NSchema NNodeSchema = NSchema.Create(typeof(NNode), null);

		readonly Dictionary<NProperty, object> m_Values = new Dictionary<NProperty, object>();

		public NNode Parent { get; internal set; }

		public object GetValue(NProperty property)
		{
			object value;
			return m_Values.TryGetValue(property, out value) ? value : property.DefaultValue;
		}

		public void SetValue(NProperty property, object value) { m_Values[property] = value; }
		public void SetValueSilent(NProperty property, object value) { m_Values[property] = value; }

		public NNode GetFirstAncestor(NSchema schema)
		{
			for (NNode node = Parent; node != null; node = node.Parent)
			{
				if (schema.Type.IsInstanceOfType(node))
					return node;
			}
			return null;
		}
	}

	/// <summary>What a root visual sits in: maps screen points to the root's coordinates.</summary>
	public interface INVisualHost
	{
		NPoint ScreenToRoot(NPoint screenPoint);
	}

	/// <summary>A node with bounds in its parent's coordinates and child visuals drawn in order.</summary>
	public class NVisual : NNode
	{
		readonly List<NVisual> m_Children = new List<NVisual>();
		NRectangle m_Bounds;

		public INVisualHost Host { get; set; }

		public NRectangle Bounds
		{
			get { return m_Bounds; }
			set { m_Bounds = value; OnBoundsChanged(); }
		}

		public IList<NVisual> VisualChildren { get { return m_Children.AsReadOnly(); } }

		public UI.NWindow OwnerWindow { get; set; }

		/// <summary>The document of the root visual.</summary>
		public NDocument OwnerDocument
		{
			get
			{
				NVisual root = this;
				while (root.Parent is NVisual) root = (NVisual)root.Parent;
				return root.Parent as NDocument;
			}
		}
		public UI.NWindow DisplayWindow { get { return OwnerWindow; } }

		public void AddVisualChild(NVisual child)
		{
			child.Parent = this;
			m_Children.Add(child);
		}

		protected void ClearVisualChildren() { m_Children.Clear(); }

		protected virtual void OnBoundsChanged() { }

		/// <summary>Maps a screen point into this visual; false when it is not hosted or the point lies outside it.</summary>
		public bool TryScreenToLocal(NPoint screenPoint, out NPoint localPoint)
		{
			NVisual root = this;
			while (root.Parent is NVisual) root = (NVisual)root.Parent;
			if (root.Host == null)
			{
				localPoint = default(NPoint);
				return false;
			}
			localPoint = AncestorToLocal(root.Host.ScreenToRoot(screenPoint), root);
			return new NRectangle(0, 0, m_Bounds.Width, m_Bounds.Height).Contains(localPoint);
		}

		/// <summary>Maps a point in an ancestor's coordinates into this visual's.</summary>
		public NPoint AncestorToLocal(NPoint point, NVisual ancestor)
		{
			for (NVisual visual = this; visual != null && visual != ancestor; visual = visual.Parent as NVisual)
			{
				point.X -= visual.m_Bounds.X;
				point.Y -= visual.m_Bounds.Y;
			}
			return point;
		}
	}

	public static class NVisualTreeHelpers
	{
		/// <summary>The deepest visual under a point given in the root's coordinates, or null outside the root.</summary>
		public static NVisual HitTestTopMostByPoint(NVisual root, NPoint point)
		{
			if (!new NRectangle(0, 0, root.Bounds.Width, root.Bounds.Height).Contains(point))
				return null;
			for (int i = root.VisualChildren.Count - 1; i >= 0; i--)
			{
				NVisual child = root.VisualChildren[i];
				if (child.Bounds.Contains(point))
					return HitTestTopMostByPoint(child, new NPoint(point.X - child.Bounds.X, point.Y - child.Bounds.Y));
			}
			return root;
		}
	}

	/// <summary>A document: the root of a tree of nodes.</summary>
	public class NDocument : NNode
	{
		/// <summary>Brings the document up to date; the stand-in has no styles or layout to update.</summary>
		public void Evaluate() { }
	}

	public class NGenericDocument<T> : NDocument where T : NNode
	{
		T m_Content;

		public T Content
		{
			get { return m_Content; }
			set { m_Content = value; value.Parent = this; }
		}
	}

	public class NEventArgs : EventArgs
	{
		public bool Cancel { get; set; }
		public ENEventPhase EventPhase { get; set; }
	}

	public enum ENEventPhase
	{
		AtTarget
	}

	public class NValueChangeEventArgs : NEventArgs
	{
		public readonly object NewValue;

		public NValueChangeEventArgs(object newValue) { NewValue = newValue; }
	}

	/// <summary>A document format: a name, its file extensions and the first line that its files begin with.</summary>
	public abstract class NDocumentFormatBase
	{
		public readonly string Name;
		public readonly string[] Extensions;
		public readonly string Signature;

		protected NDocumentFormatBase(string name, string signature, params string[] extensions)
		{
			Name = name;
			Signature = signature;
			Extensions = extensions;
		}
	}
}
