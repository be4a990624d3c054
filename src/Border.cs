/*
 * Builds one Unity mesh of rounded outline strips around a set of grid cells. CreateBorderMesh
 * marks the given points in a grid of MeshInfo cells, labels connected groups of filled cells, and
 * traces each group's boundary with marching squares. It rounds right-angle corners and turns each
 * traced loop into a line strip. It then inverts the grid, labels the empty regions, drops those
 * touching the grid's edge rows and columns, and outlines the enclosed holes the same way. All
 * strips are merged into one mesh, which SetBorderMesh assigns to this object's MeshFilter.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class Point
{
	public int x = 0;
	public int y = 0;
}

/// <summary>
/// One grid cell; Label 0 means not labelled, and labelling only gives a label to cells whose Exist
/// is true.
/// </summary>
public class MeshInfo
{
	public int x;     // 座標
	public int y;     // 座標
	public bool Exist;// 存在する
	public int Label; // ラベリング

	public MeshInfo(int _x, int _y)
	{
		x = _x;
		y = _y;
		Exist = false;
		Label = 0;
	}
}

// リスト
public class ListMeshInfo : List<MeshInfo>
{

	// index
	public MeshInfo this[int _x, int _y]
	{
		get
		{
			// Linear search over the whole list; it returns null for coordinates outside the grid,
			// which the neighbour and marching-square checks treat as empty cells.
			return Find((find) =>
				find.x == _x &&
				find.y == _y);
		}
	}
}

public class Border : MonoBehaviour
{
	public enum LineOffset	{ Centered = 0, Inner = 1, Outer = 2, }
	private Mesh mesh;
	public float BlockPixel = 1.0f;
	public float round = 7.0f;
	public float lineWidth = 15.0f;
	public float lineUVScale = 3.0f;

	public void SetBorderMesh(List<Point> data)
	{
		// Inspector values are scaled by 0.01 into world units, so lineWidth 15 gives a strip 0.15
		// wide.
		float blockSize = BlockPixel * 0.01f;
		float roundSize = round * 0.01f;
		float lineSize = lineWidth * 0.01f;
		float lineScale = lineUVScale;
		// The previous mesh is destroyed before a new one is built, so repeated calls do not leave
		// the old mesh alive; a MeshFilter must be on this object.
		if (mesh != null)
		{
			DestroyImmediate(mesh, true);
			mesh = null;
		}
		mesh = CreateBorderMesh(data, blockSize, roundSize, lineSize, lineScale);
		GetComponent<MeshFilter>().sharedMesh = mesh;
	}

	public static Mesh CreateBorderMesh(List<Point> data, float blockSize, float round, float lineWidth, float lineUVScale)
	{
		// data must not be empty, since LINQ Min and Max throw InvalidOperationException on an
		// empty sequence.
		int x_min = data.Min(r => { return r.x; });
		int x_max = data.Max(r => { return r.x; });
		int y_min = data.Min(r => { return r.y; });
		int y_max = data.Max(r => { return r.y; });
		// Cells are added row by row, y outer and x inner; the labelling scan and the start search
		// in DetectingMarchingSquares depend on this order.
		ListMeshInfo list = new ListMeshInfo();
		for (int y = y_min; y <= y_max; y++)
			for (int x = x_min = 0; x <= x_max; x++)
				list.Add(new MeshInfo(x, y));
		foreach (var element in data)
			list[element.x, element.y].Exist = true;
		// Filled cells are grouped with 8-connectivity, so cells touching only at a corner share
		// one outline.
		int ConComp = ConnectedComponentLabeling(list, true);
		List<Mesh> meshs = new List<Mesh>();
		Vector3 blockHalfPos = new Vector3(blockSize * 0.5f, blockSize * 0.5f, 0);
		// Labels run from 1 to the returned maximum, but merged labels leave gaps, which
		// DetectingMarchingSquares reports as null and the loop skips.
		for (int j = 1; j <= ConComp; j++)
		{
			Point[] vec_2ds = DetectingMarchingSquares(list, j);
			if (vec_2ds == null)
				continue;
			List<Vector3> vec_3ds = new List<Vector3>();
			for (int i = 0; i < vec_2ds.Length; i++)
				vec_3ds.Add(new Vector3(vec_2ds[i].x * blockSize, vec_2ds[i].y * blockSize, 0) + blockHalfPos);
			vec_3ds = MakeRound(vec_3ds, round);
			meshs.Add(CreateLineMesh(vec_3ds.ToArray(), lineWidth, lineUVScale, false, true));
		}
		// The grid is inverted: every cell becomes present except the input points, and labels are
		// cleared so the background can be labelled with 4-connectivity.
		foreach (var l in list)
		{
			l.Label = 0;
			l.Exist = true;
		}
		foreach (var d in data)
			list[d.x, d.y].Exist = false;
		ConComp = ConnectedComponentLabeling(list, false);
		List<int> label = new List<int>();
		for (int j = 1; j <= ConComp; j++)
			label.Add(j);
		// A background region touching any edge row or column lies outside the shape, so its label
		// is removed; the labels left are enclosed holes, which get their own outlines.
		for (int y = y_min; y <= y_max; y++)
		{
			if (label.Contains(list[x_min, y].Label))
				label.Remove(list[x_min, y].Label);
			if (label.Contains(list[x_max, y].Label))
				label.Remove(list[x_max, y].Label);
		}
		for (int x = x_min; x <= x_max; x++)
		{
			if (label.Contains(list[x, y_min].Label))
				label.Remove(list[x, y_min].Label);
			if (label.Contains(list[x, y_max].Label))
				label.Remove(list[x, y_max].Label);
		}
		foreach (int i in label)
		{
			Point[] vec_2ds = DetectingMarchingSquares(list, i);
			if (vec_2ds == null)
				continue;
			List<Vector3> vec_3ds = new List<Vector3>();
			for (int j = 0; j < vec_2ds.Length; j++)
				vec_3ds.Add(new Vector3(vec_2ds[j].x * blockSize, vec_2ds[j].y * blockSize, 0) + blockHalfPos);
			vec_3ds = MakeRound(vec_3ds, round);
			meshs.Add(CreateLineMesh(vec_3ds.ToArray(), lineWidth, lineUVScale, false, true));
		}
		Mesh mesh = new Mesh();
		CombineInstance[] combine = new CombineInstance[meshs.Count];
		for (int i = 0; i < meshs.Count; i++)
		{
			combine[i].mesh = meshs[i];
			combine[i].subMeshIndex = 0;
		}
		// Merges all strips into one submesh without applying their transforms, so each strip
		// stays in this object's local space.
		mesh.CombineMeshes(combine, true, false);
		// The per-outline meshes are copied into the combined one and are not kept.
		foreach (Mesh m in meshs)
			DestroyImmediate(m);
		mesh.RecalculateBounds();
		return mesh;
	}

	/// <summary>
	/// Two-pass labelling: the first pass visits cells in list order and looks only at neighbours
	/// already visited, in the previous row and to the left, with the upper diagonals only when
	/// dir8 is set. A cell with no labelled neighbour gets a new label; otherwise it takes the
	/// smallest neighbour label, and each neighbour's equivalence set absorbs the others. The
	/// result is the largest final label, not a count of components.
	/// </summary>
	private static int ConnectedComponentLabeling(ListMeshInfo data, bool dir8 = true)
	{
		Dictionary<int, List<int>> equivalences = new Dictionary<int, List<int>>();
		int label = 1;
		foreach (var element in data)
		{
			if (!element.Exist)
				continue;
			int min;
			List<int> neighbourLabels = new List<int>();
			MeshInfo checkdata;
			checkdata = data[element.x, element.y - 1];
			if (checkdata != null && checkdata.Label != 0)
				neighbourLabels.Add(checkdata.Label);
			checkdata = data[element.x - 1, element.y];
			if (checkdata != null && checkdata.Label != 0)
				neighbourLabels.Add(checkdata.Label);
			checkdata = data[element.x + 1, element.y - 1];
			if (checkdata != null && dir8 && checkdata.Label != 0)
				neighbourLabels.Add(checkdata.Label);
			checkdata = data[element.x - 1, element.y - 1];
			if (checkdata != null && dir8 && checkdata.Label != 0)
				neighbourLabels.Add(checkdata.Label);
			if (neighbourLabels.Count == 0)
			{
				min = label;
				equivalences.Add(min, new List<int>() { min });
				label++;
			}
			else
			{
				min = neighbourLabels.Min();
				foreach (var i in neighbourLabels)
					equivalences[i] = equivalences[i].Union(neighbourLabels).ToList();
			}
			element.Label = min;
		}
		// Spreads each equivalence set into its members' sets, e.g. sets {1,2}, {1,2,3}, {2,3} end
		// with label 3's set holding 1, so every cell then resolves to the minimum of its set.
		foreach (var i in equivalences)
			foreach (var j in equivalences[i.Key])
			{
				if (i.Key != j)
				{
					List<int> list = equivalences[j].Union(equivalences[i.Key]).ToList();
					equivalences[j].Clear();
					equivalences[j].AddRange(list);
				}
			}
		int maxLabel = 0;
		foreach (var element in data)
		{
			if (element.Label == 0)
				continue;
			element.Label = equivalences[element.Label].Min();
			if (element.Label > maxLabel)
				maxLabel = element.Label;
		}
		return maxLabel;
	}
	/// <summary>
	/// Encodes the 2x2 window whose lower-left cell is (x,y), counting only cells with the given
	/// label: 1 for (x,y), 2 for (x+1,y), 4 for (x+1,y+1), 8 for (x,y+1); only the two left cells
	/// gives 9.
	/// </summary>
	private static int CheckMarchingSquare(ListMeshInfo data, int x, int y, int label)
	{
		int algo = 0;
		if (data[x, y] != null && data[x, y].Label == label)
			algo += 1;
		if (data[x + 1, y] != null && data[x + 1, y].Label == label)
			algo += 2;
		if (data[x + 1, y + 1] != null && data[x + 1, y + 1].Label == label)
			algo += 4;
		if (data[x, y + 1] != null && data[x, y + 1].Label == label)
			algo += 8;
		return algo;
	}
	private static Point[] DetectingMarchingSquares(ListMeshInfo data, int label)
	{
		// With the list in row order, the first match is the lowest, leftmost cell of the label,
		// so the window at (x-1,y-1) holds it only in its upper-right slot and starts as case 4.
		MeshInfo start = data.Find((r) => r.Label == label);
		if (start == null)
			return null;
		Point pos = new Point();
		pos.x = start.x;
		pos.y = start.y;
		pos.x -= 1;
		pos.y -= 1;
		int x0 = pos.x;
		int y0 = pos.y;
		int algo = CheckMarchingSquare(data, pos.x, pos.y, label);
		if (algo == 0 || algo == 15)
			return null;
		List<Point> points = new List<Point>();
		points.Add(pos);
		int dir_z = -1;
		do
		{
			// Each step stores a fresh Point so earlier list entries are not moved by the next
			// step.
			pos = new Point()
			{
				x = pos.x,
				y = pos.y
			};
			int dir = -1;
			// Directions are 0 = +y, 1 = +x, 2 = -y, 3 = -x; the saddle cases 5 and 10 choose
			// between two ways by the previous direction dir_z.
			switch (CheckMarchingSquare(data, pos.x, pos.y, label))
			{
				case 8:
				case 9:
				case 11:
					dir = 0;
					break;
				case 4:
				case 12:
				case 13:
					dir = 1;
					break;
				case 2:
				case 6:
				case 14:
					dir = 2;
					break;
				case 1:
				case 3:
				case 7:
					dir = 3;
					break;
				case 5:
					dir = (dir_z == 0) ? 1 : 3;
					break;
				case 10:
					dir = (dir_z == 3) ? 0 : 2;
					break;
				default:
					return null;
			}
			switch (dir)
			{
				case 0:
					pos.y += 1;
					break;
				case 1:
					pos.x += 1;
					break;
				case 2:
					pos.y -= 1;
					break;
				case 3:
					pos.x -= 1;
					break;
			}
			points.Add(pos);
			dir_z = dir;
		} while ((x0 != pos.x || y0 != pos.y));
		return points.ToArray();
	}

	private static List<Vector3> MakeRound(List<Vector3> vec, float radius)
	{
		List<Vector3> round_vec = new List<Vector3>();
		// vec is treated as a closed loop with vec[last] equal to vec[0]: point 0's previous
		// neighbour is vec[Count-2], and the last output is a copy of the first output point.
		for (int i = 0; i < vec.Count; i++)
		{
			int front;
			int rear;
			if (i == 0)
			{
				front = vec.Count - 2;
				rear = 1;
			}
			else if (i == vec.Count - 1)
			{
				front = i - 1;
				rear = 1;
				round_vec.Add(round_vec[0]);
				continue;
			}
			else
			{
				front = i - 1;
				rear = i + 1;
			}
			Vector3 f = (vec[front] - vec[i]).normalized;
			Vector3 r = (vec[rear] - vec[i]).normalized;
			float dot = Vector3.Dot(f, r);
			// Near-perpendicular corners become three points, e.g. a corner at the origin with f =
			// (-1,0), r = (0,1) and radius 0.07 gives (-0.07,0), (-0.021,0.021) and (0,0.07);
			// other points are kept.
			if (Mathf.Abs(dot) < 0.1f)
			{
				round_vec.Add(vec[i] + f * radius);
				round_vec.Add(vec[i] + (f + r) * radius * 0.3f);
				round_vec.Add(vec[i] + r * radius);
			}
			else
				round_vec.Add(vec[i]);
		}
		return round_vec;
	}

	public static Mesh CreateLineMesh(Vector3[] pos, float lineWidth, float uvScale, bool flipY, bool closed, LineOffset Loffset = LineOffset.Centered)
	{
		int posCount = pos.Length;
		// Two vertices per point, one on each side, and two triangles per segment: 5 points give 4
		// segments, vertices 0 to 9 and 24 indices.
		int[] lineTriangles = new int[(posCount * 2 - 2) * 3];
		for (int j = 0, i = 0; i < posCount * 2 - 3; i += 2, j++)
		{
			lineTriangles[i * 3] = j * 2;
			lineTriangles[i * 3 + 1] = j * 2 + 1;
			lineTriangles[i * 3 + 2] = j * 2 + 2;
			lineTriangles[i * 3 + 3] = j * 2 + 1;
			lineTriangles[i * 3 + 4] = j * 2 + 3;
			lineTriangles[i * 3 + 5] = j * 2 + 2;
		}
		float[] uvWidthList = new float[posCount];
		float width = 0;
		for (int i = 1; i < pos.Length; i++)
		{
			width += (pos[i - 1] - pos[i]).magnitude;
			uvWidthList[i] = width;
		}
		// u is the running path length rescaled so the end lands on round(width) times uvScale,
		// e.g. width 2.3 with uvScale 3 ends at u = 6.
		float totalWidth = (int)(width + 0.5f) * uvScale;
		for (int i = 0; i < pos.Length; i++)
			uvWidthList[i] = uvWidthList[i] * totalWidth / width;
		Vector3[] vertices = new Vector3[posCount * 2];
		Vector2[] uvPos = new Vector2[posCount * 2];
		Vector3 preNormal = Vector3.zero;
		Vector3 cross = Vector3.back;

		// For a closed loop the first corner joins the last segment, so its mitre matches the
		// closing corner; an open line starts with a zero preNormal and a plain normal offset.
		if (closed)
		{
			Vector3 preLine = pos[pos.Length - 1] - pos[pos.Length - 2];
			preNormal = Vector3.Cross(preLine, cross).normalized;
		}

		for (int index = 0, length = pos.Length; index < length; index++)
		{
			Vector3 a = pos[index];
			Vector3 b;
			// At the last point the next segment is pos[0] to pos[1], so in a closed loop the end
			// vertices line up with the start ones.
			if (index == length - 1)
			{
				b = pos[1];
			}
			else
			{
				b = pos[index + 1];
			}
			Vector3 line = b - a;
			Vector3 normal = Vector3.Cross(line, cross).normalized;
			Vector3 dif = Vector3.zero;                          // 中央の差分
			Vector3 miter = (preNormal + normal).normalized;    // 中央の向き
			float angle = Vector3.Angle(line, miter);           // 角度
			float angleRad = Mathf.Sin(Mathf.Deg2Rad * angle);
			// sc = 1 / sin(angle between segment and mitre) keeps the strip width even at corners:
			// a straight run gives 90 degrees and sc 1, a right-angle turn 45 degrees and sc about
			// 1.414.
			float sc = 1 / angleRad;
			switch (Loffset)
			{
				case LineOffset.Centered:
					dif = (preNormal + normal).normalized * lineWidth * 0.5f * sc;
					vertices[index * 2] = a - dif;
					vertices[index * 2 + 1] = a + dif;
					break;
				// Inner and Outer offset one side by the full width along the mitre, without the
				// sc correction.
				case LineOffset.Inner:
					dif = (preNormal + normal).normalized * lineWidth;
					vertices[index * 2] = a - dif;
					vertices[index * 2 + 1] = a;
					break;
				case LineOffset.Outer:
					dif = (preNormal + normal).normalized * lineWidth;
					vertices[index * 2] = a;
					vertices[index * 2 + 1] = a + dif;
					break;
			}
			// flipY swaps which side gets v = 0 and which gets v = 1.
			if (!flipY)
			{
				uvPos[index * 2] = new Vector2(uvWidthList[index], 0);
				uvPos[index * 2 + 1] = new Vector2(uvWidthList[index], 1);
			}
			else
			{
				uvPos[index * 2] = new Vector2(uvWidthList[index], 1);
				uvPos[index * 2 + 1] = new Vector2(uvWidthList[index], 0);
			}

			preNormal = normal;
		}

		Mesh lineMesh = new Mesh();
		lineMesh.vertices = vertices;
		lineMesh.uv = uvPos;
		lineMesh.SetTriangles(lineTriangles, 0);
		lineMesh.RecalculateBounds();
		return lineMesh;
	}
}
