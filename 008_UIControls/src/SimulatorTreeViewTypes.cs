/*
 * Names of the cells of a simulator tree row (looked up by name) and the kinds of row whose child
 * columns SimulatorTreeView creates.
 */
namespace UIControls
{
    public enum CellType
    {
        MessageOrParameter,
        ServiceName,
        StylingEmpty,
        ActiveRequestData,
        ActiveResponseData,
        ParameterData,
        ButtonRandom,
        SliderRange,
        ConformantTimeout
    }

    public enum NodeType
    {
        ParameterNode,
        BaseServiceNode,
        BaseServiceParentNode
    }
}
