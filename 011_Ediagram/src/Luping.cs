// List_diagram.cs imports this namespace; no type of it is used anywhere.
namespace Ediagram.Luping
{
}
