var production = production || {};
// The select modal's table, filtered by its form and the project tree; the select button hands the
// checked rows to done.
production.selectModal = function (modal, done) {
    var $modal = modal.getModal();
    var $filter = $modal.find('#SelectFilter');
    var $table = $modal.find('#SelectTable');
    var table = production.list({
        url: '/api/production/components',
        filter: $filter,
        table: $table,
        columns: production.componentColumns,
        checkable: true
    });
    production.partProjectTree($modal.find('#PartProjectTree'), function (projectId) {
        $filter.find('[name="Filter.ProjectId"]').val(projectId);
        table.ajax.reload();
    });
    $modal.find('#SelectButton').on('click', function () {
        done($table.find('.list-check:checked').map(function () {
            return table.row($(this).closest('tr')).data();
        }).get());
        modal.close();
    });
};
