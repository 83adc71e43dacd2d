$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/components',
        input: { currentState: 1 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentMonthlyPlanTime'), data: 'monthlyPlanTime', render: production.date }]),
        actions: [{ text: l('PlanDetail'), url: '/Production/Plans/Submit/DetailModal' }]
    });
});
