$(function () {
    var l = abp.localization.getResource('Production');
    var table = production.list({
        url: '/api/production/components',
        input: { currentState: 0 },
        columns: production.componentColumns,
        checkable: true,
        actions: [
            { text: l('MonthlyPlan'), url: '/Production/Plans/Monthly/Submit/SubmitModal' },
            {
                text: l('BeamOrderMonthlyPlan'), url: '/Production/Plans/Monthly/BeamOrderSubmit/SubmitModal',
                args: function (row) {
                    return { projectId: row.projectId, projectName: row.projectName, straddleType: row.straddleType, beamOrder: row.beamOrder };
                }
            }
        ]
    });
    $('#SubmitsButton').on('click', function () {
        production.openChecked(table, '/Production/Plans/Monthly/Submits/SubmitsModal');
    });
});
