var production = production || {};
// The part-project tree: all projects above one node per project; a click hands on the node's project id.
production.partProjectTree = function ($tree, onClick) {
    var l = abp.localization.getResource('Production');
    var nodes = [{ id: '', name: l('AllProjects'), open: true, children: $tree.data('nodes') }];
    $.fn.zTree.init($tree, {
        callback: {
            onClick: function (e, treeId, node) {
                onClick(node.id);
            }
        }
    }, nodes);
};
