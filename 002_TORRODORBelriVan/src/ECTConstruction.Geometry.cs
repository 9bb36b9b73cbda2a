/*
 * Builds a WPF 3D model of one construction layer by extruding each material's polygon into a
 * prism along z. One DiffuseMaterial, made from a unit-square drawing with optional text, is
 * shared by every prism. Each prism gets its own MeshGeometry3D: two copies of the polygon points,
 * then triangles for the front cap, the back cap and the side walls, added through AddTriangle.
 * The resulting Model3DGroup is returned and can also be stored in a caller's Hashtable under the
 * layer.
 */
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TORRODOR.BelriVan
{
    public partial class ECTConstruction
    {
        /// <summary>
        /// Builds the 3D model of one layer: a Model3DGroup with one extruded polygon per material,
        /// from OffsetZ to OffsetZ + layer.Thickness, moved by OffsetX and OffsetY. The surface
        /// texture is turned by TextureRot and shows TextOverTexture when it is not empty.
        /// pGlobals and pBelriVan are obsolete and not used.
        /// </summary>
        public object CreateLayerGeometryModel3D(BelriVanGlobals pGlobals, BelriVan pBelriVan, ECTConstructionAddonsLayer layer, float OffsetX, float OffsetY, float OffsetZ, gGlobalTexturesC.gGlobalTextureRotENUM TextureRot, string TextOverTexture = "", Hashtable pLayer_Model3DGroupMappingContainer = null)
        {
            DrawingGroup texture = new DrawingGroup();
            // The drawing fills the unit square, so the brush, with its default relative viewport,
            // spreads it once over the bounds of the mesh's texture coordinates.
            texture.Children.Add(new GeometryDrawing(Brushes.LightGray, new Pen(Brushes.DimGray, 0.02), new RectangleGeometry(new Rect(0, 0, 1, 1))));
            if (!string.IsNullOrEmpty(TextOverTexture))
            {
                // Font size 0.1 is in the same unit-square space, so the text starts at about
                // mid-height, 0.05 in from the left edge.
                FormattedText text = new FormattedText(TextOverTexture, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), 0.1, Brushes.Black, 1.0);
                texture.Children.Add(new GeometryDrawing(Brushes.Black, null, text.BuildGeometry(new Point(0.05, 0.45))));
            }
            DrawingBrush brush = new DrawingBrush(texture);
            if (TextureRot == gGlobalTexturesC.gGlobalTextureRotENUM.gGlobalTextureRotV)
            {
                // The centre (0.5, 0.5) is the middle of the brush's relative space, so the
                // texture turns in place instead of swinging out of the square.
                brush.RelativeTransform = new RotateTransform(90, 0.5, 0.5);
            }
            DiffuseMaterial material = new DiffuseMaterial(brush);

            Model3DGroup group = new Model3DGroup();
            foreach (ECTConstructionAddonsLayersMaterial layerMaterial in layer.Materials)
            {
                // A null point array yields an empty mesh, and fewer than three points give no
                // caps.
                ECTPolygonPoint[] points = layerMaterial.PolygonPoints ?? new ECTPolygonPoint[0];
                MeshGeometry3D mesh = new MeshGeometry3D();
                // Front face points come first (0..n-1), the back face points follow (n..2n-1).
                foreach (float z in new float[] { OffsetZ, OffsetZ + layer.Thickness })
                {
                    foreach (ECTPolygonPoint point in points)
                    {
                        mesh.Positions.Add(new Point3D(point.X + OffsetX, point.Y + OffsetY, z));
                        // Texture coordinates use the unshifted X and Y, so OffsetX and OffsetY
                        // move the prism but not the texture.
                        mesh.TextureCoordinates.Add(new Point(point.X, point.Y));
                    }
                }
                int n = points.Length;
                // Fan from point 0: for n = 4 the front gets (0,2,1) and (0,3,2), and the back
                // gets (4,5,6) and (4,6,7), with the winding reversed between the two caps.
                for (int i = 1; i + 1 < n; i++)
                {
                    AddTriangle(mesh, 0, i + 1, i);
                    AddTriangle(mesh, n, n + i, n + i + 1);
                }
                for (int i = 0; i < n; i++)
                {
                    // The modulo closes the outline: for n = 4 and i = 3, j is 0, giving (3,0,4)
                    // and (3,4,7).
                    int j = (i + 1) % n;
                    AddTriangle(mesh, i, j, n + j);
                    AddTriangle(mesh, i, n + j, n + i);
                }
                // BackMaterial paints faces seen from behind, so a face shows whichever way its
                // triangle is wound.
                group.Children.Add(new GeometryModel3D(mesh, material) { BackMaterial = material });
            }

            if (pLayer_Model3DGroupMappingContainer != null)
            {
                // The layer object is the key, so building the same layer again replaces its
                // earlier group.
                pLayer_Model3DGroupMappingContainer[layer] = group;
            }
            return group;
        }

        /// <summary>
        /// Appends one index triple; the order of a, b and c decides which side of the triangle
        /// counts as its front.
        /// </summary>
        private static void AddTriangle(MeshGeometry3D mesh, int a, int b, int c)
        {
            mesh.TriangleIndices.Add(a);
            mesh.TriangleIndices.Add(b);
            mesh.TriangleIndices.Add(c);
        }
    }
}
