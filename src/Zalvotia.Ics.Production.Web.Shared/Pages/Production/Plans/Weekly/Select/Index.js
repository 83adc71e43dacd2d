$(function () {
    var l = abp.localization.getResource('Production');
    var table = production.list({
        url: '/api/production/components',
        input: { currentState: 1 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentMonthlyPlanTime'), data: 'monthlyPlanTime', render: production.date }]),
        checkable: true,
        actions: [{ text: l('WeeklyPlan'), url: '/Production/Plans/Weekly/Submit/SubmitModal' }]
    });
    $('#SubmitsButton').on('click', function () {
        production.openChecked(table, '/Production/Plans/Weekly/Submits/SubmitsModal');
    });
});
