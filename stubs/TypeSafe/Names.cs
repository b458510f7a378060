// Stand-in for TypeSafe (TypeSafe.Scene, Layer, SortingLayer, InputAxis): the named project settings that the generated SR classes list.
namespace TypeSafe
{
    public class Scene
    {
        public Scene(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        public string name { get; }
        public int index { get; }
    }

    public class Layer
    {
        public Layer(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        public string name { get; }
        public int index { get; }

        public static implicit operator int(Layer layer) => layer.index;
    }

    public class SortingLayer
    {
        public SortingLayer(string name, int id)
        {
            this.name = name;
            this.id = id;
        }

        public string name { get; }
        public int id { get; }
    }

    public class InputAxis
    {
        public InputAxis(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }
}
