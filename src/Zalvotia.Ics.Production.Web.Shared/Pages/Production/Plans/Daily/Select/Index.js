$(function () {
    var l = abp.localization.getResource('Production');
    var table = production.list({
        url: '/api/production/components',
        input: { currentState: 2 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentWeeklyPlanTime'), data: 'weeklyPlanTime', render: production.date }])
    });
    $('#NewLinePlanButton').on('click', function () {
        production.createLinePlan(table);
    });
});
