// PillarPickData.cs imports MappingCAD but uses nothing from it; the namespace is declared here
// so that the import resolves.
namespace MappingCAD
{
}
