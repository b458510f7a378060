/*
 * Option enums for meshes built along splines, covering connector pairing, pivot, extrusion
 * spacing, normals, point direction, UV layout and the repeat axis.
 */
using System;
using UnityEngine;

/// <summary>
/// Marked Obsolete, so the compiler warns wherever this enum is referenced.
/// </summary>
[Obsolete]
public enum CurvyInitialUpDefinition {
	ControlPoint = 0,
	MinAxis = 1,
}

public enum CurvySplineConnectorType {
	LastConnectFirst = 0,
	FirstConnectFirst = 1,
	LastConnectLast = 2,
}

public enum HollowPivot {
	VertesCenter = 0,
	LocalPivot = 1,
	WorldPivot = 2,
}

public enum MeshSegmentExtrusion {
	FixedF = 0,
	FixedDistance = 1,
	Adaptive = 2,
	SegmentPoint = 3,
}

/// <summary>
/// Both = 3 equals Front | Back (1 | 2), though the enum has no Flags attribute.
/// </summary>
public enum NormalDirection {
	None = 0,
	Front = 1,
	Back = 2,
	Both = 3,
}

public enum PointDirectionType {
	PointDirection = 0,
	CaculateDirection = 1,
	TangentDirection = 2,
}

public enum SectionHorizontalUvAlign {
	Left = 0,
	Middle = 1,
	Right = 2,
}

public enum SectionHorizontalUvMode {
	StretchingFill = 0,
	FixLength = 1,
	Custom = 2,
}

public enum SectionVerticalUvMode {
	VerticsPostion = 0,
	ControlPointPosition = 1,
	VerticsAndControlPointPosition = 2,
}

public enum UVRepeatDirection {
	Horizontal = 0,
	Vertical = 1,
}
